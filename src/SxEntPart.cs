/*
 * Wraps one part or assembly, identified by the entity id inherited from SxEnt plus its own
 * part_id, and drives the host CAD application by building text command scripts for it. Most
 * methods fill a string array with command lines ending in a ;@JVEND line, pass it to exec on the
 * SxCom object from SxSys.getSxCom, and then read the reply from that same object through a typed
 * getter such as getInfPart, getEntPartList or getStringList. Most editing methods first refuse to
 * run in viewer mode. Several of them then copy id and part_id from the reply, so the object keeps
 * pointing at the part when the host reports it under a new id. Batch statics send one script for
 * many parts and then line the flat reply back up with the caller's array, leaving null where an
 * input was skipped or unmatched. Most methods log an exception through SxException.writeLog
 * before rethrowing it, and a few swallow specific error codes instead.
 */
using System;
using System.Globalization;

namespace sxnet
{
    /// <summary>    
    /// 部品、アセンブリを格納するクラスです。    
    /// </summary>    
    public class SxEntPart : SxEnt
    {

        /// <summary>
        /// プロパティ：部品ID
        /// </summary>
        internal int part_id;

        /// <summary>    
        /// コンストラクタ    
        /// </summary>    
        internal SxEntPart() { }

        /// <summary>    
        /// コンストラクタ    
        /// </summary>    
        /// <param name="part">コピー元の部品</param>
        internal SxEntPart(SxEntPart part)
            : base(part) { this.part_id = part.part_id; }

        /// <summary>
        /// Clones through the copy constructor, which hands the inherited fields to SxEnt's copy
        /// constructor and then copies part_id, so the copy carries both the entity id and the part
        /// id of this object.
        /// </summary>
        internal override SxEnt copyObject()
        {
            return new SxEntPart(this);
        }
        /// <summary>    
        /// 部品情報を取得します。    
        /// </summary>    
        /// <returns>部品情報を返します。</returns>    
        public SxInfPart getInfDetail()
        {
            // Sends a two-line script: a query line that carries this.id and the ;@JVEND
            // terminator. The same SxCom instance that ran the script is then asked for the parsed
            // SxInfPart, which is why the instance from getSxCom is kept in a local and reused
            // instead of being fetched again.
            try
            {
                string[] cmd = new string[2];

                // The KIND value chooses what the query returns. It is 0 here, and getInfDetail2
                // sends the same query with .MODEL 1 added. getParent uses KIND 1, getChildList
                // uses KIND 2 for one level and KIND 4 for all levels, and getInfPartTree uses
                // KIND 5.
                cmd[0] = string.Format(CultureInfo.InvariantCulture, ";JVGPID .KIND 0 .ID {0} :", this.id);
                cmd[1] = ";@JVEND";

                SxCom sxcom = SxSys.getSxCom();
                sxcom.exec(cmd);

                return sxcom.getInfPart();
            }
            catch (SxException e)
            {
                // SxExceptions are logged and rethrown, and the second catch does the same for
                // every other exception type, so callers receive the exception only after it has
                // been written to the log. This pattern repeats in most methods below.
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
        /// This variant is used internally by takeOut, which needs the has_grp flag and the part
        /// name from the reply. It differs from getInfDetail only by the .MODEL 1 field on the
        /// query line.
        /// </summary>
        internal SxInfPart getInfDetail2()
        {
            try
            {
                string[] cmd = new string[2];

                // The query is identical to getInfDetail except for .MODEL 1 before the closing
                // colon. The reply is read with the same getInfPart getter.
                cmd[0] = string.Format(CultureInfo.InvariantCulture, ";JVGPID .KIND 0 .ID {0} .MODEL 1 :", this.id);
                cmd[1] = ";@JVEND";

                SxCom sxcom = SxSys.getSxCom();
                sxcom.exec(cmd);

                return sxcom.getInfPart();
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
        /// 親アセンブリを返します。    
        /// </summary>    
        /// <returns>親アセンブリまたは親モデルをSxEntPartで返します。    
        /// 親が存在しない場合は、nullを返します。    
        /// </returns>    
        public SxEntPart getParent()
        {
            // The parent is asked for with KIND 1 and this.id. The reply is read as a generic
            // entity and then cast to SxEntPart.
            try
            {
                string[] cmd = new string[2];

                cmd[0] = string.Format(CultureInfo.InvariantCulture, ";JVGPID .KIND 1 .ID {0} :", this.id);
                cmd[1] = ";@JVEND";

                SxCom sxcom = SxSys.getSxCom();
                sxcom.exec(cmd);

                // A null reply casts to null, which gives the documented no-parent result. A reply
                // entity of another type would make the cast throw InvalidCastException, which the
                // general catch logs and rethrows.
                return (SxEntPart)sxcom.getEnt();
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
        /// 下位の子アセンブリをすべて返します。    
        /// </summary>    
        /// <returns>下位の子アセンブリをSxEntPart配列で返します。    
        /// 下位に子アセンブリが存在しない場合は、nullを返します。    
        /// </returns>    
        public SxEntPart[] getChildList()
        {
            // Only the direct children are requested, through KIND 2. The reply is read as a part
            // list, which the summary documents as null when there are no children.
            try
            {
                string[] cmd = new string[2];

                cmd[0] = string.Format(CultureInfo.InvariantCulture, ";JVGPID .KIND 2 .ID {0} :", this.id);
                cmd[1] = ";@JVEND";

                SxCom sxcom = SxSys.getSxCom();
                sxcom.exec(cmd);

                return sxcom.getEntPartList();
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
        /// 全階層の子アセンブリを返します。    
        /// </summary>    
        /// <param name="all_level">一階層目のみを返すか、    
        /// すべて返すかを指定します。    
        /// <br>trueの場合はすべて返し、falseの場合は一階層目のみを返します。<br>    
        /// SxInf.getSXINFに設定した値にかかわらずこの値で返します。</param>    
        /// <returns>前アセンブリをSxEntPart配列で返します。    
        /// 下位に子アセンブリが存在しない場合は、nullを返します。</returns>    
        public SxEntPart[] getChildList(bool all_level)
        {
            try
            {
                // With all_level false this delegates to the parameterless overload, so the
                // one-level case sends KIND 2. Only the true branch sends KIND 4 and reads the
                // whole subtree as one flat part list.
                if (!all_level)
                {
                    return this.getChildList();
                }

                string[] cmd = new string[2];

                // KIND 4 returns every level at once. The ordering of the flat array comes from
                // the host reply, not from this code.
                cmd[0] = string.Format(CultureInfo.InvariantCulture, ";JVGPID .KIND 4 .ID {0} :", this.id);
                cmd[1] = ";@JVEND";

                SxCom sxcom = SxSys.getSxCom();
                sxcom.exec(cmd);

                return sxcom.getEntPartList();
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
        /// 部品に含まれる図形要素を配列で返します。    
        /// </summary>    
        /// <returns>部品に含まれる図形要素を、    
        /// 構成要素はSxEntSeg、SxEntText、<br>    
        /// SxEntCircle、SxEntEllipse、SxEntSpline、SxEntHPoint<br>    
        /// SxEntDim、SxEntGrp、SxEntLeadLine、SxEntLightERの3D図形を格納した、    
        /// SxEnt配列で返します。</returns>    
        public SxEnt[] getEntList()
        {
            try
            {
                // The SxCom instance is fetched before the script is built, which makes no
                // difference here. The script starts with ;GXDMY and uses the JVUENT entity query
                // with KIND 2 instead of the JVGPID part query used above.
                SxCom sxcom = SxSys.getSxCom();
                string[] cmd = new string[2];

                cmd[0] = string.Format(CultureInfo.InvariantCulture, ";GXDMY;JVUENT .KIND 2 .ENTID {0} :", this.id);
                cmd[1] = ";@JVEND";

                sxcom.exec(cmd);

                // getEntList returns mixed entity types typed as SxEnt. Callers test each
                // element's type to tell segments, texts, dimensions and so on apart.
                return sxcom.getEntList();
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
        /// 部品名称、部品コメント、参照部品ファイルを設定します。    
        /// </summary>    
        /// <param name="name">部品名称。40Byte以内。<br>    
        /// SX的に英数カナ40文字、漢字20文字。</param>    
        /// <param name="comment">部品コメント。40Byte以内。<br>    
        /// SX的に英数カナ 80文字、漢字40文字。</param>    
        /// <param name="filename">参照部品ファイルが変更になる時のファイル名。<br>    
        /// 40Byte以下。<br>    
        /// SX的に英数カナ40文字、漢字20文字。<br>    
        /// この値が指定されない場合は、部品名称の値と同じになる。<br>    
        /// 参照部品でない場合には使用されない。</param>    
        /// <param name="change_all">全インスタンスを変更するかどうか。<br>    
        /// trueの場合は、全インスタンスを変更。<br>    
        /// falseの場合は、選択したインスタンスのみを変更。<br>    
        /// この値は、オブジェクトがインスタンスの場合のみ有効。</param>    
        public void setName(string name, string comment, string filename, bool change_all)
        {
            try
            {
                // This guard opens most editing methods. It throws CANT_USE_IN_SXVIEW only when
                // SxSys.isViewer returns 1 and SxSys.check_viewer is set, so turning check_viewer
                // off lets the call reach the host even in viewer mode.
                if (SxSys.isViewer() == 1 && SxSys.check_viewer)
                {
                    throw SxException.createException(SxEx.CANT_USE_IN_SXVIEW);
                }

                // Twenty slots cover the longest script this method can build. That is fourteen
                // lines: four opening lines, CHECKMODE, COUNT, two old-name lines, the new name,
                // two comment lines when the comment is split, the new model name, the extra
                // .SHORI for change_all and the terminator.
                string[] cmd = new string[20];
                int cmd_no = 0;

                // The current name, the external flag and the referenced model name come from this
                // detail query. They supply the defaults for empty arguments and fill the OLDPNAME
                // and OLDMNAME fields, so a null reply stops the rename before anything is sent.
                SxInfPart part = this.getInfDetail();
                if (part == null)
                {
                    throw SxException.createException(SxEx.GETINF_PART);
                }

                // 操作対象は現在ウィンドウにする

                this.setActiveVSWF();

                //'@'→'@@','/'→'//'へそれぞれ文字を置き換える

                string sx_name = name;
                // A null or empty name keeps the current part name, which lets a caller change
                // only the comment or the file name by passing null for the name.
                if (sx_name == null || sx_name == "")
                {
                    sx_name = part.name;
                }
                // The 40-byte limit applies to the name as given, before slashes are doubled for
                // sending. SxSys.byteLeng measures the length in bytes, not in characters.
                if (SxSys.byteLeng(sx_name) > 40)
                {
                    throw SxException.createException(SxEx.EXCESSIVE_STRING);
                }
                // Both half-width spaces and full-width U+3000 spaces are removed before the
                // emptiness test, so a name made only of spaces of either kind fails with
                // PASSING_ERR.
                if (sx_name.Replace(" ", "").Replace("　", "") == "")
                {
                    throw SxException.createException(SxEx.PASSING_ERR);
                }
                // The file name is used only for externally referenced parts. A null file name
                // keeps the current referenced model name without any check. An empty string
                // reuses the new part name, and any other value must fit in 40 bytes and pass
                // _checkFilename. For internal parts the argument is ignored completely.
                if (part.is_external)
                {
                    if (filename == null)
                    {
                        filename = part.ref_model_name;
                    }
                    else
                    {
                        if (filename == "")
                        {
                            filename = sx_name;
                        }
                        if (SxSys.byteLeng(filename) > 40)
                        {
                            throw SxException.createException(SxEx.EXCESSIVE_STRING);
                        }
                        if (!SxEntPart._checkFilename(filename))
                        {
                            throw SxException.createException(SxEx.PASSING_ERR);
                        }
                    }
                }
                // The comment passes up to 48 bytes here. Whether it is sent in one field or two
                // is decided later, on the escaped text.
                if (SxSys.byteLeng(comment) > 48)
                {
                    throw SxException.createException(SxEx.EXCESSIVE_STRING);
                }

                // SigmaXELページ名称変更処理
                cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, ";TD4MOD;PTINF;PTNAM;PARTS;@IOFF ;ALLLEV");
                // This part is selected by its entity id with @PICKID. The dot-prefixed option
                // fields follow @GO in a fixed order, and each field's value is wrapped in
                // slashes.
                cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0} IDEND", this.id);
                cmd[cmd_no++] = "@GO";
                cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, ".SHORI /0/"); // 部品環境でそのまま実行
                if (change_all)
                {
                    cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, ".CHECKMODE /1/"); // 全インスタンス
                }
                else
                {
                    cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, ".CHECKMODE /0/"); // 選択物体のみ
                }
                cmd[cmd_no++] = ".COUNT /1/"; // 現在件数
                // Old and new names travel with every slash doubled, the escaping used for
                // slash-delimited fields throughout this class. A name written a/b is therefore
                // sent as .OLDPNAME /a//b/.
                cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, ".OLDPNAME /{0}/", part.name.Replace("/", "//"));
                if (part.is_external)
                {
                    // External parts send their current referenced model name. Internal parts send
                    // a one-space placeholder on the next branch.
                    cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, ".OLDMNAME /{0}/", part.ref_model_name.Replace("/", "//"));
                }
                else
                {
                    cmd[cmd_no++] = ".OLDMNAME / /";
                }
                cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, ".NEWPNAME /{0}/", sx_name.Replace("/", "//"));
                string s_comment = comment;
                if (s_comment == null)
                {
                    s_comment = "";
                }
                s_comment = s_comment.Replace("/", "//");
                // The byte length is measured after escaping. Up to 40 bytes the comment goes in a
                // single NEWCMNTx field. Longer text is cut by divideString at roughly the 40-byte
                // mark.
                if (SxSys.byteLeng(s_comment) <= 40)
                {
                    cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, ".NEWCMNTx /{0}/", s_comment);
                }
                else
                {
                    bool flg = false;
                    string[] divstr = SxEntPart.divideString(s_comment);
                    // Every slash is doubled at this point, so a first part that ends with an odd
                    // number of slashes means the cut fell inside a // pair. Example: 39 plain
                    // characters followed by //more splits into those 39 characters plus one
                    // slash, and /more. The single slash counts as odd, so the two-field form
                    // below moves that slash to the front of part two, keeping each pair whole.
                    if (divstr[0].EndsWith("/"))
                    {
                        int num = divstr[0].Length - divstr[0].Replace("/", "").Length;
                        if (1 == num % 2)
                        {
                            flg = true;
                        }
                    }
                    // In the split-pair case NEWCMNT1 gets the first part without its trailing
                    // slash and NEWCMNT2 gets that slash prepended to part two. In every other
                    // case the whole escaped comment is sent in one NEWCMNTx field, even when it
                    // is over 40 bytes.
                    if (flg)
                    {
                        cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, ".NEWCMNT1 /{0}/", divstr[0].Substring(0, divstr[0].Length - 1));
                        cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, ".NEWCMNT2 /{0}/", ("/" + divstr[1]));
                    }
                    else
                    {
                        cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, ".NEWCMNTx /{0}/", s_comment);
                    }
                }
                // The new model name is filled in only for external parts, with slashes doubled.
                // Internal parts send a one-space placeholder, as they do for OLDMNAME.
                if (part.is_external)
                {
                    cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, ".NEWMNAME /{0}/", filename.Replace("/", "//"));
                }
                else
                {
                    cmd[cmd_no++] = ".NEWMNAME / /";
                }
                // Only the all-instances mode sends one more .SHORI /0/ line after the name
                // fields, so the script is one line longer when change_all is true.
                if (change_all)
                {
                    cmd[cmd_no++] = ".SHORI /0/";
                }
                cmd[cmd_no++] = ";GXDMY;@JVEND";

                SxSys.getSxCom().exec(cmd, true);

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
        /// 指定した名称で新しい部品を作成します。    
        /// </summary>    
        /// <param name="name">部品名称。40Byte以内。<br>    
        /// SX的に英数カナ40文字、漢字20文字。</param>    
        /// <returns>作成された部品を、SxEntPartで返す。    
        /// 作成できなかった場合は、nullが返る。</returns>    
        public static SxEntPart create(string name)
        {
            // A single name is all the input. The script creates the part from that name and the
            // result is read back from the reply part list.
            try
            {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer)
                {
                    throw SxException.createException(SxEx.CANT_USE_IN_SXVIEW);
                }
                string[] cmd = new string[20];
                int cmd_no = 0;

                SxSys.clear_str(cmd);

                // A null name does not get through these checks: either byteLeng or the Replace
                // call below raises an exception, which the general catch logs and rethrows,
                // instead of reporting PASSING_ERR.
                if (SxSys.byteLeng(name) > 40)
                {
                    throw SxException.createException(SxEx.EXCESSIVE_STRING);
                }
                // Only half-width spaces are stripped here, so a name made of full-width spaces
                // passes this test, unlike in setName.
                if (name.Replace(" ", "") == "")
                {
                    throw SxException.createException(SxEx.PASSING_ERR);
                }

                cmd[cmd_no++] = ";TD4MAK;JKT0 ;@IOFF OPNPD ;@IOFF ;OUTCRT";
                // The name goes in the .PRTNAME field with its slashes doubled. The ':' line and
                // the terminator close the four-line script.
                cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, ".PRTNAME /{0}/", name.Replace("/", "//"));
                cmd[cmd_no++] = ":";
                cmd[cmd_no++] = ";@JVEND";

                SxCom sxcom = SxSys.getSxCom();
                sxcom.exec(cmd, true);

                // The new part comes back in the reply part list. The first entry is returned, and
                // a null list gives the documented null result for a part that could not be
                // created.
                SxEntPart[] parts = sxcom.getEntPartList();
                if (parts != null)
                {
                    return parts[0];
                }
                return null;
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
        /// 選択した複数の図形を、新しく部品(SxEntPart)として作ります。    
        /// </summary>    
        /// <param name="entlist">部品化する図形を、SxEnt配列で指定します。<br>    
        /// 部品化できるのは、SxEntGrp、SxEntSeg、SxEntText、<br>    
        /// SxEntCircle、SxEntEllipse、SxEntSpline、<br>    
        /// SxEntDim、SxEntHPoint、SxEntLeadLineのみです。<br>    
        /// その他の要素は指定できません。</param>    
        /// <param name="name">部品名称。40Byte以内。<br>    
        /// SX的に英数カナ40文字、漢字20文字。</param>    
        /// <param name="comment">部品コメント。40Byte以内。<br>    
        /// SX的に英数カナ80文字、漢字40文字。</param>    
        /// <param name="layer">レヤー番号を指定。</param>    
        /// <returns>作成された部品を、SxEntPartで返す。    
        /// 部品化できる図形がentlistに存在しない場合やメモリ不足、<br>    
        /// その他の内部エラーの場合は、nullが返る。</returns>    
        public static SxEntPart create(SxEnt[] entlist, string name, string comment, int layer)
        {
            // Builds a part from existing entities in one script. The steps are the mode line, a
            // @WINID batch of entity ids, the option fields for name, layer and comment, and a
            // message answer.
            try
            {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer)
                {
                    throw SxException.createException(SxEx.CANT_USE_IN_SXVIEW);
                }
                // A null list is rejected up front with PASSING_ERR, because its length is needed
                // to size the command array.
                if (entlist == null)
                {
                    throw SxException.createException(SxEx.PASSING_ERR);
                }
                // Ids are packed up to five per line, so entlist.Length + 20 slots leave room for
                // the id lines and the eleven fixed lines whatever the split.
                string[] cmd = new string[entlist.Length + 20];
                int cmd_no = 0;

                SxSys.clear_str(cmd);

                if (SxSys.byteLeng(name) > 40)
                {
                    throw SxException.createException(SxEx.EXCESSIVE_STRING);
                }
                if (name.Replace(" ", "") == "")
                {
                    throw SxException.createException(SxEx.PASSING_ERR);
                }
                if (SxSys.byteLeng(comment) > 48)
                {
                    throw SxException.createException(SxEx.EXCESSIVE_STRING);
                }
                if (name == "")
                {
                    throw SxException.createException(SxEx.PASSING_ERR);
                }

                cmd[cmd_no++] = ";TD4MAK;JKT0 ;@IOFF OPNPD ;@IOFF ;OUTCRT";
                // Only the entities returned by SxEnt.getNotGrpList go into the selection. When it
                // returns null, the whole selection block is skipped and the option fields follow
                // the mode line directly.
                SxEnt[] geollist = SxEnt.getNotGrpList(entlist);
                if (geollist != null)
                {
                    // The first id opens the @WINID line. Later ids are appended, each followed by
                    // a space, and every index divisible by five starts a new line. Example with
                    // seven ids: indexes 1 to 4 join the first line, and indexes 5 and 6 form the
                    // second line.
                    cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, ";@WINID ID {0}", geollist[0].id);
                    for (int i = 1; i < geollist.Length; i++)
                    {
                        if (i % 5 == 0)
                        {
                            cmd_no++;
                            cmd[cmd_no] = "";
                        }
                        cmd[cmd_no] += string.Format(CultureInfo.InvariantCulture, "{0} ", geollist[i].id);
                    }
                    // cmd_no still points at the last id line when the loop ends, so it is
                    // advanced once before IDEND is written on the following line.
                    cmd_no++;
                    cmd[cmd_no++] = " IDEND";
                    cmd[cmd_no++] = "@GO";
                }
                cmd[cmd_no++] = ".SHORI /1/";
                cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, ".PARTSNAME /{0}/", name.Replace("/", "//"));
                cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, ".LAYER /{0}/", layer);
                string s_comment = comment;
                // Only null is replaced by a single space. An empty string is sent unchanged, as
                // .COMMENTx //.
                if (s_comment == null) { s_comment = " "; } // 空の場合にスペースを格納
                cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, ".COMMENTx /{0}/", s_comment.Replace("/", "//"));
                cmd[cmd_no++] = ".MSG /ALL /";
                cmd[cmd_no++] = ";GXDMY;@JVEND";

                SxCom sxcom = SxSys.getSxCom();
                sxcom.exec(cmd, true);

                // As in the single-argument create, the first part in the reply is returned, and
                // null is returned when the reply lists none.
                SxEntPart[] parts = sxcom.getEntPartList();
                if (parts != null)
                {
                    return parts[0];
                }
                return null;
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
        /// 座標系を変更します。    
        /// </summary>    
        /// <param name="pos">新しく平行移動させる位置を指定します。<br>    
        /// nullを設定すると、位置は変えません。位置はワーキンググリッドの位置を指します。</param>    
        /// <param name="zvec">新しく回転させる行列。    
        /// あるいは、XY平面のZ軸方向を定義します。    
        /// nullを設定するとデフォルトのZVEC{0.,0.,1.}<br>    
        ///  を指定したことになります。<br>    
        /// xvecにnullを設定し、zvecに値を設定すれば、X軸方向は元の位置のままでこれを適用させます。</param>    
        /// <param name="xvec">X軸方向ベクトルを設定します。<br> 
        /// nullを設定するとデフォルトの{1.,0.,0.}を指定したことになります。</param>    
        public void setCoord(SxPos pos, SxVec zvec, SxVec xvec)
        {
            // Changes the placement of this part with one JVSMTX script. Both vectors are
            // optional, and so is the origin.
            try
            {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer)
                {
                    throw SxException.createException(SxEx.CANT_USE_IN_SXVIEW);
                }

                // Fifteen slots fit the longest script, which is fourteen lines when a position is
                // given. Those are the mode and pick lines, three origin lines, KIND, six vector
                // lines, the colon and the terminator.
                string[] cmd = new string[15];

                int num = 0;
                int num_cmd = 0;

                SxVec vec_x = new SxVec();
                SxVec vec_z = new SxVec();

                // The vectors are used only when both are given. Each is copied, normalized and
                // tested for perpendicularity through their dot product, with a tolerance of 1e-8,
                // and NOT_ROTATION_MAT is thrown before anything is sent if the test fails.
                // Example: x (1,0,1) and z (0,0,1) normalize to a dot product of about 0.707 and
                // are rejected. If only one vector is given, both are ignored.
                if (xvec != null && zvec != null)
                {
                    vec_x = new SxVec(xvec);
                    vec_z = new SxVec(zvec);
                    vec_x.normalize();
                    vec_z.normalize();
                    if (Math.Abs(SxVec.dot(vec_x, vec_z)) > 1e-08)
                    {
                        throw SxException.createException(SxEx.NOT_ROTATION_MAT);
                    }
                    // num ends up as the .KIND value. It is 0 with neither vectors nor position, 1
                    // with a position only, 2 with both vectors only, and 3 with both vectors and
                    // a position.
                    num = 2;
                }

                if (pos != null)
                {
                    num++;
                }

                cmd[num_cmd++] = ";JVSMTX";
                cmd[num_cmd++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0} IDEND", this.id);
                if (pos != null)
                {
                    // The origin uses eight decimals and the invariant culture, so the decimal
                    // separator is always a dot. The vector components below use sixteen decimals.
                    cmd[num_cmd++] = string.Format(CultureInfo.InvariantCulture, ".ORGX {0:F8}", pos.x);
                    cmd[num_cmd++] = string.Format(CultureInfo.InvariantCulture, ".ORGY {0:F8}", pos.y);
                    cmd[num_cmd++] = string.Format(CultureInfo.InvariantCulture, ".ORGZ {0:F8}", pos.z);
                }
                cmd[num_cmd++] = string.Format(CultureInfo.InvariantCulture, ".KIND {0}", num);
                // All six vector lines are sent in every case. When the vectors were not both
                // given, the values are those of the SxVec objects created with the default
                // constructor.
                cmd[num_cmd++] = string.Format(CultureInfo.InvariantCulture, ".ZVECX {0:F16}", vec_z.x);
                cmd[num_cmd++] = string.Format(CultureInfo.InvariantCulture, ".ZVECY {0:F16}", vec_z.y);
                cmd[num_cmd++] = string.Format(CultureInfo.InvariantCulture, ".ZVECZ {0:F16}", vec_z.z);
                cmd[num_cmd++] = string.Format(CultureInfo.InvariantCulture, ".XVECX {0:F16}", vec_x.x);
                cmd[num_cmd++] = string.Format(CultureInfo.InvariantCulture, ".XVECY {0:F16}", vec_x.y);
                cmd[num_cmd++] = string.Format(CultureInfo.InvariantCulture, ".XVECZ {0:F16}", vec_x.z);
                cmd[num_cmd++] = ":";
                cmd[num_cmd++] = ";@JVEND";

                SxSys.getSxCom().exec(cmd, true);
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
        /// 部品を分解して、部品状態保持解除を行います。<br>    
        /// 参照図形は削除されます。さらに下位に部品がある場合は、下位部品は解除されます。<br>    
        ///下位のすべての部品状態が保持解除された場合、部品IDが失われます。    
        /// </summary>    
        public void free()
        {
            // Releases this part with the PTFRE mode. Five lines are sent: the mode, a pick by id,
            // ;@GO, one .SHORI line and the terminator.
            try
            {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer)
                {
                    throw SxException.createException(SxEx.CANT_USE_IN_SXVIEW);
                }

                string[] cmd = new string[20];
                int cmd_no = 0;

                SxSys.clear_str(cmd);

                cmd[cmd_no++] = ";TD4MOD;PTFRE";
                cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0} IDEND", this.id);
                cmd[cmd_no++] = ";@GO";
                cmd[cmd_no++] = ".SHORI / 0/";
                cmd[cmd_no++] = ";GXDMY;@JVEND";

                // Nothing is read back after exec, so this object keeps its id and part_id even
                // though the summary says the part id can be lost once every level is released.
                SxSys.getSxCom().exec(cmd, true);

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
        /// 部品を分解して、部品状態保持解除を行います。<br>  
        /// (静的関数)セッション上で部品の情報が一つでも欠損している時、  
        /// このメソッドは関数は全くの無処理で終了します。  /// </summary>    
        /// <param name="partlist">分解対象の部品を指定します。</param>    
        public static void free(SxEntPart[] partlist)
        {
            // Releases several parts in one script. The ids are packed into @WINID lines five at a
            // time, after the active top-level part has been released.
            try
            {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer)
                {
                    throw SxException.createException(SxEx.CANT_USE_IN_SXVIEW);
                }
                // SxEnt.isValid returns the entries to work on. A null result ends the call
                // without sending any command.
                SxEnt[] partlist_tmp = SxEnt.isValid(partlist);
                if (partlist_tmp == null)
                {
                    return;
                }
                // The returned SxEnt entries are cast back to SxEntPart one by one into a new
                // array, which the loop below reads.
                SxEntPart[] partlist2 = new SxEntPart[partlist_tmp.Length];
                for (int i = 0; i < partlist_tmp.Length; i++)
                {
                    partlist2[i] = (SxEntPart)partlist_tmp[i];
                }
                // Ids are packed five per line, so Length / 5 + 10 slots cover the id lines and
                // the five fixed lines. Example: 12 parts need three id lines plus the mode,
                // IDEND, @GO, message and terminator lines, 8 in total, within the 12 slots
                // allocated.
                string[] cmd = new string[partlist2.Length / 5 + 10];

                SxCom sxcom = SxSys.getSxCom();

                int cnt = 0;
                int cmd_no = 0;

                // setActiveTop runs its own exec before this script is built, so the host receives
                // two scripts for one call. Its viewer check and error handling apply here as
                // well.
                SxEntPart.setActiveTop();

                cmd[cmd_no] = ";TD4MOD;PTFRE"; // 先頭に分解モードをセット

                // cnt counts the parts. The first opens the @WINID line, and each later id is
                // appended with a leading space, with a new line started whenever cnt is a
                // multiple of five. Example with six parts: ids 1 to 4 share the first line, and
                // ids 5 and 6 share the second.
                for (int i = 0; i < partlist2.Length; i++)
                {
                    cnt++;
                    if (cnt == 1)
                    {
                        cmd_no++;
                        cmd[cmd_no] = string.Format(CultureInfo.InvariantCulture, "@WINID ID {0}", partlist2[i].id);
                    }
                    else
                    {
                        if (cnt % 5 == 0)
                        {
                            cmd_no++;
                            cmd[cmd_no] = "";
                        }
                        cmd[cmd_no] += string.Format(CultureInfo.InvariantCulture, " {0}", partlist2[i].id);
                    }
                }

                // cnt equals the length of the validated array, so this return fires only when
                // isValid returned an empty array rather than null.
                if (cnt == 0) { return; }

                cmd_no++;
                cmd[cmd_no++] = " IDEND";
                cmd[cmd_no++] = "@GO";
                // With several parts the script answers .MSG /ALL /, and with exactly one part it
                // sends a .SHORI line instead. The terminator follows either way.
                if (cnt > 1) { cmd[cmd_no++] = ".MSG /ALL /"; }
                else { cmd[cmd_no++] = ".SHORI / 0/"; }
                cmd[cmd_no++] = ";@JVEND";

                sxcom.exec(cmd, true);

            }
            catch (SxException e)
            {
                SxException.writeLog(e);
                throw e;
            }
            catch (System.NullReferenceException)
            {
                // Any NullReferenceException raised in the body is reported as PASSING_ERR. Unlike
                // the other two catches, it is not written to the log first.
                throw SxException.createException(SxEx.PASSING_ERR);
            }
            catch (System.Exception e)
            {
                SxException.writeLog(e);
                throw e;
            }
        }


        /// <summary>    
        /// 親アセンブリを設定します。    
        /// </summary>    
        /// <param name="parent">新しい親アセンブリ。<br>    
        /// 親アセンブリが存在しない場合はnullを指定します。</param>    
        public void setParent(SxEntPart parent)
        {
            // Moves this part under a new parent, or out to the top when parent is null. The call
            // runs non-modally, and the object's ids are refreshed from the reply.
            try
            {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer )
                {
                    throw SxException.createException(SxEx.CANT_USE_IN_SXVIEW);
                }

                string[] cmd = new string[20];
                int cmd_no = 0;

                this.setActiveVSWF();

                SxSys.clear_str(cmd);

                // This part is picked first. Then either the new parent is picked by its id, or a
                // bare @GO is sent when parent is null, which is the documented no-parent case.
                cmd[cmd_no++] = ";TD4MOD;PTMOV;PTPMV";
                cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0} IDEND", this.id);
                cmd[cmd_no++] = ";@GO";
                if (parent != null)
                {
                    cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0} IDEND", parent.id);
                }
                else
                {
                    cmd[cmd_no++] = "@GO";
                }
                cmd[cmd_no++] = ".SHORI / 0/";
                cmd[cmd_no++] = ".SHORI / 0/";
                cmd[cmd_no++] = ";GXDMY;@JVEND";

                SxCom sxcom = SxSys.getSxCom();

                //ノンモーダルで実行
                sxcom.exec(cmd, true, true, 500, true);

                // After the non-modal five-argument exec, the reply part list is read from the
                // same SxCom object.
                SxEntPart[] parts = sxcom.getEntPartList();

                // When the reply lists a part, the first one's id and part_id replace this
                // object's values. Later calls then address the part under the id the host now
                // reports for it.
                if (parts != null)
                {
                    this.id = parts[0].id;
                    this.part_id = parts[0].part_id;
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
        /// 部品に部材を追加します。    
        /// </summary>    
        /// <param name="entlist">追加する部材が格納されたSxEntを指定する。<br>    
        /// 追加できる図形は、アセンブリか部品分解対象図形である必要がある。  
        /// アセンブリと部品分解対象図形が両方混ざた場合は、エラーになる。<br>    
        /// 部品分解対象図形は、SxEntGrp、SxEntSeg、SxEntText、<br>    
        /// SxEntCircle、SxEntEllipse、SxEntSpline、SxEntHPoint、SxEntDim、<br>    
        /// SxEntLeadLine、SxEntLightERである。</param>    
        public void @add(SxEnt[] entlist)
        {
            // Adds members to this part. Either segments are added through PTADD, or
            // sub-assemblies are moved under it through PTPMV; the two cannot be mixed in one
            // call.
            try
            {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer)
                {
                    throw SxException.createException(SxEx.CANT_USE_IN_SXVIEW);
                }

                // entlist is dereferenced here, so a null array fails with a
                // NullReferenceException, which the general catch logs and rethrows.
                string[] cmd = new string[entlist.Length + 20];
                int cmd_no = 0;

                int num1 = 0;
                int num2 = 0;
                int num_ng = 0;
                // Null entries are skipped. Each remaining entry must be an SxEntSeg or an
                // SxEntPart, and the counters decide the mode below.
                for (int i = 0; i < entlist.Length; i++)
                {
                    if (entlist[i] != null)
                    {
                        if (entlist[i] is SxEntSeg)
                        {
                            num1++;
                        }
                        else if (entlist[i] is SxEntPart)
                        {
                            num2++;
                        }
                        else
                        {
                            num_ng++;
                        }
                    }
                }
                // An entry of any other type, a list with no usable entry, or a list that mixes
                // segments with parts is rejected with PASSING_ERR before any command is sent.
                if (num_ng > 0)
                {
                    throw SxException.createException(SxEx.PASSING_ERR);
                }
                if (num1 == 0 && num2 == 0)
                {
                    throw SxException.createException(SxEx.PASSING_ERR);
                }
                if (num1 > 0 && num2 > 0)
                {
                    throw SxException.createException(SxEx.PASSING_ERR);
                }

                SxSys.clear_str(cmd);

                // Segments are sent as one @WINID batch after PTADD. Parts go through PTPMV, with
                // one @PICKID line per part.
                if (num1 > 0)
                {
                    cmd[cmd_no++] = ";TD4MOD;PTMOV;PTADD";
                    if (entlist != null)
                    {
                        // Line breaks follow the original array index i, nulls included. With
                        // entries at indexes 0 to 6, the ids from index 5 onward therefore go on a
                        // second line.
                        cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, ";@WINID ID {0}", entlist[0].id);
                        for (int i = 1; i < entlist.Length; i++)
                        {
                            if (entlist[i] != null)
                            {
                                if (i % 5 == 0)
                                {
                                    cmd_no++;
                                    cmd[cmd_no] = "";
                                }
                                cmd[cmd_no] += string.Format(CultureInfo.InvariantCulture, "{0} ", entlist[i].id);
                            }
                        }
                        cmd_no++;
                        cmd[cmd_no++] = " IDEND";
                        cmd[cmd_no++] = "@GO";
                    }
                }
                else
                {
                    // In the part mode every non-null part gets its own @PICKID line, and a single
                    // @GO closes the selection of parts to move.
                    cmd[cmd_no++] = ";TD4MOD;PTMOV;PTPMV";
                    for (int i = 0; i < entlist.Length; i++)
                    {
                        if (entlist[i] != null)
                        {
                            cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0} IDEND", entlist[i].id);
                        }
                    }
                    cmd[cmd_no++] = "@GO";
                }
                // This part is picked last as the destination. Four .SHORI lines and a .MSG /ALL /
                // answer follow, identical in both modes.
                cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0} IDEND", this.id);
                cmd[cmd_no++] = ".SHORI / 0/";
                cmd[cmd_no++] = ".SHORI / 0/";
                cmd[cmd_no++] = ".SHORI / 0/";
                cmd[cmd_no++] = ".SHORI / 0/";
                cmd[cmd_no++] = ".MSG /ALL /";
                cmd[cmd_no++] = ";GXDMY;@JVEND";

                SxCom sxcom = SxSys.getSxCom();

                // Both modes run non-modally through the five-argument exec. Only the fourth
                // argument differs: 504 for the segment mode and 500 for the part mode.
                if (num1 > 0)
                {
                    // ノンモードで実行
                    sxcom.exec(cmd, true, true, 504, true);
                }
                else
                {
                    // ノンモードで実行
                    sxcom.exec(cmd, true, true, 500, true);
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
        /// 部品を持ち出します。    
        /// </summary>    
        /// <param name="all">参照先モデル内のインスタンスの持ち出しを<br>    
        /// 一括で行うかどうかを指定します。 ( この値を無視する場合は、   ///  SxSys.setDefaultMany(bool)を、NomodalSingleに設定し、  trueを指定して下さい。)</param>    
        public void takeOut(bool all)
        {
            // Takes this part out into its own model file. Three reads come first, then the page
            // is activated, and the reply replaces this object's ids.
            try
            {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer)
                {
                    throw SxException.createException(SxEx.CANT_USE_IN_SXVIEW);
                }

                string[] cmd = new string[20];
                int cmd_no = 0;

                SxSys.clear_str(cmd);

                // The detail with the model flag supplies has_grp and the name, getInf().wf gives
                // the page to activate, and the list of identical parts decides whether a message
                // answer is needed.
                SxInfPart part = this.getInfDetail2();
                SxWF wf = this.getInf().wf;
                SxEntPart[] parts = this.getSamePartList();

                // The part's page is made active and any active top-level part is released, each
                // through its own call, before the take-out script is built.
                wf.setActive();
                SxEntPart.setActiveTop();
                cmd[cmd_no++] = ";TD4MOD;INCHG";
                cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0} IDEND", this.id);
                cmd[cmd_no++] = ";@GO";
                // The extra .SHORI line is sent only when the detail reports has_grp, so the
                // script has one more line for such parts.
                if (part.has_grp)
                {
                    cmd[cmd_no++] = ".SHORI / 0/"; // 実行要求(SHORI)
                }
                // The .MSG answer is sent only when more than one identical part exists. all
                // chooses ALL; otherwise NO is sent.
                if (parts.Length > 1)
                {
                    if (all) { cmd[cmd_no++] = ".MSG /ALL / "; } // メッセージ(MSG)
                    else { cmd[cmd_no++] = ".MSG /NO  / "; }
                }
                cmd[cmd_no++] = ".SHORI /1/ "; // 実行要求(SHORI)
                // The model name is the part's current name with slashes doubled.
                cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, ".MODELNAME /{0}/", part.name.Replace("/", "//")); // 部品名称(NAM1)
                SxInfModel model = this.getModel().getInf();
                // The directory is the path of the model this part belongs to, sent without slash
                // doubling, unlike the name.
                cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, ".DIRx /{0}/", model.path);
                cmd[cmd_no++] = ";GXDMY;@JVEND";

                SxCom sxcom = SxSys.getSxCom();
                sxcom.exec(cmd, true);

                // The first part in the reply replaces this object's id and part_id, as in
                // setParent.
                SxEntPart[] parts2 = sxcom.getEntPartList();
                if (parts2 != null)
                {
                    this.id = parts2[0].id;
                    this.part_id = parts2[0].part_id;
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
        /// 部品を持ち込みます。    
        /// </summary>    
        /// <param name="all">参照先モデルの同じ部品を持ち込む場合、<br>    
        /// ダイアログで要求されるメッセージの対応を一括で行うか<br>    
        /// どうかを指定します。 ( この値を無視する場合は、<br>    
        /// SxSys.setDefaultMany(bool)を、NomodalSingleに設定し、<br>    
        /// trueを指定して下さい。)</param>    
        /// <param name="alllevel">すべての下位階層の部品を持ち込むかどうか。<br>    
        /// trueの場合、すべての下位階層の部品を持ち込む。<br>    
        /// falseの場合、すべての下位階層の部品を持ち込まない。</param>    
        public void takeIn(bool all, bool alllevel)
        {
            // Takes this part back in from its referenced model. The same preparation as takeOut
            // comes first, then a switch for whether all lower levels are taken in as well.
            try
            {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer)
                {
                    throw SxException.createException(SxEx.CANT_USE_IN_SXVIEW);
                }

                string[] cmd = new string[20];
                int cmd_no = 0;

                SxSys.clear_str(cmd);

                this.getInfDetail();
                SxWF wf = this.getInf().wf;
                SxEntPart[] parts = this.getSamePartList();

                wf.setActive();
                SxEntPart.setActiveTop();

                cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, ";TD4MOD;OUTCHG");
                // alllevel only switches ALLLEV on or off. The pick and ;@GO lines that follow are
                // the same in both branches.
                if (alllevel)
                {
                    cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, "@ION;ALLLEV");
                    cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0} IDEND", this.id);
                    cmd[cmd_no++] = ";@GO";
                }
                else
                {
                    cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, "@IOFF ALLLEV");
                    cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0} IDEND", this.id);
                    cmd[cmd_no++] = ";@GO";
                }
                // As in takeOut, the message answer is added only when getSamePartList reports
                // more than one identical part.
                if (parts.Length > 1)
                {
                    if (all) { cmd[cmd_no++] = ".MSG /ALL / "; } // メッセージ(MSG)
                    else { cmd[cmd_no++] = ".MSG /NO  / "; }
                }
                cmd[cmd_no++] = ";GXDMY;@JVEND";

                SxCom sxcom = SxSys.getSxCom();
                sxcom.exec(cmd, true);

                // Unlike takeOut and replace, the last entry of the reply, not the first, becomes
                // this object's id and part_id.
                SxEntPart[] parts2 = sxcom.getEntPartList();
                if (parts2 != null)
                {
                    this.id = parts2[parts2.Length - 1].id;
                    this.part_id = parts2[parts2.Length - 1].part_id;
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
        /// 部品を持ち込みます。    
        /// </summary>    
        /// <param name="all">参照先モデルの同じ部品を持ち込む場合、    
        /// ダイアログで要求されるメッセージの対応を一括で行うか    
        /// どうかを指定します。 ( この値を無視する場合は、   
        /// SxSys.setDefaultMany(bool)を、NomodalSingleに設定し、  
        /// trueを指定して下さい。)</param>    
        public void takeIn(bool all)
        {
            // The viewer guard runs here and again inside the two-argument overload.
            if (SxSys.isViewer() == 1 && SxSys.check_viewer)
            {
                throw SxException.createException(SxEx.CANT_USE_IN_SXVIEW);
            }
            // Delegates with alllevel false, so only the picked part is taken in, without its
            // lower levels.
            this.takeIn(all, false);
        }


        /// <summary>    
        /// 参照部品を配置を指定して配置します。    
        /// </summary>    
        /// <param name="filemodel">参照先モデルファイルをSxFileModelのインスタンスで指定。</param>    
        /// <param name="external">trueの場合は外部参照で挿入し、    
        /// falseの場合は内部参照で挿入。</param>    
        /// <param name="pos">参照先モデルの原点を配置すべく座標値を指定。</param>    
        /// <param name="alllevel">すべての下位階層の部品を持ち込むかどうかを指定。    
        /// trueの場合、すべての下位階層の部品を持ち込む。<br>    
        /// falseの場合、すべての下位階層の部品を持ち込まない。<br>    
        /// この値は内部参照で挿入する場合のみ有効。</param>    
        /// <param name="read_only">trueの場合は外部参照ファイルを読み込み専用で開く。<br>    
        /// falseの場合、読み込み専用では開かない。<br>    
        /// この値は外部参照ファイルを配置する場合のみ有効。</param>    
        /// <param name="angx">X軸回りに角度を指定。</param>    
        /// <param name="angy">Y軸回りに角度を指定。</param>    
        /// <param name="angz">Z軸回りに角度を指定。</param>    
        /// <returns>返りはSxEntPartクラスのインスタンスに部品IDが入ったものが返る。<br>    
        /// 一番最初に配置した部品の部品IDが格納されている。</returns>    
        public static SxEntPart put(SxFileModel filemodel, bool external, SxPos pos, bool alllevel, bool read_only, double angx, double angy, double angz)
        {
            // Places a referenced model at pos with rotation angles in degrees. The other put and
            // putRad overloads all end here after converting their rotation input.
            try
            {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer)
                {
                    throw SxException.createException(SxEx.CANT_USE_IN_SXVIEW);
                }

                string[] cmd = new string[20];
                int cmd_no = 0;
                string passwd = "";
                // offset stays 0.0 and is formatted into .OFS with the default numeric format
                // under the invariant culture.
                double offset = 0.0f;

                // The angles arrive in degrees and are converted to radians for the ANGX, ANGY and
                // ANGZ line. Example: angx 90 becomes 1.57079632679490 with fourteen decimals.
                double rx = SxMatrix3.degToRad(angx);
                double ry = SxMatrix3.degToRad(angy);
                double rz = SxMatrix3.degToRad(angz);

                SxSys.clear_str(cmd);

                // cmd[0] is set first, and the mode fragment is then appended to it with +=.
                // Because cmd_no starts at 0, the append lands in that same slot and the first
                // line carries both.
                cmd[0] = ";TD4ARG;ARGSTD";
                if (external)
                {
                    cmd[cmd_no++] += ";@IOFF;INPRT"; // 配置モード
                }
                else
                {
                    cmd[cmd_no++] += ";@ION;INPRT";
                    // Internal insertion adds an ALLLEV line, switched on or off by alllevel.
                    // External insertion sends no such line, so alllevel has no effect there.
                    if (!alllevel)
                    {
                        cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, "@IOFF;ALLLEV "); // 配置モード
                    }
                    else
                    {
                        cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, "@ION;ALLLEV "); // 配置モード
                    }

                }
                cmd[cmd_no++] = ";LOD";
                // The file is named without its extension, and the directory from getDir follows.
                // Neither value has its slashes doubled.
                cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, ".FILEx /{0}/", filemodel.getFileNameNoExt()); // SigmaXELファイル名称
                // passwd is the empty string in this method, so the eight-space password field is
                // what gets sent.
                if (passwd == null || passwd == "")
                {
                    cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, ".PASSWD /        /");
                }
                else
                {
                    cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, ".PASSWD /{0}/", passwd.PadRight(8, ' '));
                }
                cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, ".DIRx /{0}/", filemodel.getDir()); // ディレクトリ名(DIRx)
                if (read_only)
                {
                    cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, ".OPMODE /1/"); // 読込専用モード
                }
                else
                {
                    cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, ".OPMODE /0/"); // 共有モード
                }
                cmd[cmd_no++] = ":";
 
                // The offset field sits between two ':' lines, after the file fields and before
                // the placement point.
                cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, ".OFS /{0}/", offset);
                
                cmd[cmd_no++] = ":";
                // The origin of the referenced model is placed with an @HIT at pos, using eight
                // decimals. A null pos throws a NullReferenceException here, which the general
                // catch logs and rethrows.
                cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, "@HIT X {0:F8} Y {1:F8} Z {2:F8} ,@GO", pos.x, pos.y, pos.z);
                // The three radian angles share one line, each with fourteen decimals.
                cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, ".ANGX /{0:F14}/ .ANGY /{1:F14}/ .ANGZ /{2:F14}/", rx, ry, rz);
                cmd[cmd_no++] = ";@JVEND";

                SxCom sxcom = SxSys.getSxCom();
                sxcom.exec(cmd, true);

                // The first part in the reply is returned, which the docs describe as the first
                // part placed. A null reply returns null.
                SxEntPart[] parts = sxcom.getEntPartList();
                if (parts != null)
                {
                    return parts[0];
                }

                return null;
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
        /// 参照部品を配置を指定して配置します。    
        /// </summary>    
        /// <param name="filemodel">参照先モデルファイルをSxFileModelのインスタンスで指定。</param>    
        /// <param name="external">trueの場合は外部参照で挿入し、    
        /// falseの場合は内部参照で挿入。</param>    
        /// <param name="pos">参照先モデルの原点を配置すべく座標値を指定。</param>    
        /// <param name="alllevel">すべての下位階層の部品を持ち込むかどうかを指定。    
        /// trueの場合、すべての下位階層の部品を持ち込む。<br>    
        /// falseの場合、すべての下位階層の部品を持ち込まない。<br>    
        /// この値は内部参照で挿入する場合のみ有効。</param>    
        /// <param name="read_only">trueの場合は外部参照ファイルを読み込み専用で開く。<br>    
        /// falseの場合、読み込み専用では開かない。<br>    
        /// この値は外部参照ファイルを配置する場合のみ有効。</param>    
        /// <param name="angx">X軸回りに角度を指定。</param>    
        /// <param name="angy">Y軸回りに角度を指定。</param>    
        /// <param name="angz">Z軸回りに角度を指定。</param>    
        /// <returns>返りはSxEntPartクラスのインスタンスに部品IDが入ったものが返る。<br>    
        /// 一番最初に配置した部品の部品IDが格納されている。    
        /// </returns>    
        public static SxEntPart putRad(SxFileModel filemodel, bool external, SxPos pos, bool alllevel, bool read_only, double angx, double angy, double angz)
        {
            // Accepts radians. It has no catch of its own, so exceptions thrown here or in put
            // pass through without another log entry at this level.
            if (SxSys.isViewer() == 1 && SxSys.check_viewer)
            {
                throw SxException.createException(SxEx.CANT_USE_IN_SXVIEW);
            }

            // The radians are turned into degrees because put takes degrees and converts them back
            // to radians itself. Example: 3.14159265358979 becomes about 180 and then returns to
            // about the same radian value.
            double rx = SxMatrix3.radToDeg(angx);
            double ry = SxMatrix3.radToDeg(angy);
            double rz = SxMatrix3.radToDeg(angz);

            // The remaining arguments are passed through unchanged.
            return SxEntPart.put(filemodel, external, pos, alllevel, read_only, rx, ry, rz);
        }


        /// <summary>    
        /// 参照部品を配置を指定して配置します。    
        /// </summary>    
        /// <param name="filemodel">参照先モデルファイルをSxFileModelのインスタンスで指定。</param>    
        /// <param name="external">trueの場合は外部参照で挿入し、    
        /// falseの場合は内部参照で挿入。</param> 
        /// <param name="pos">参照先モデルの原点を配置すべく座標値を指定。</param>    
        /// <param name="alllevel">すべての下位階層の部品を持ち込むかどうかを指定。<br>    
        /// trueの場合、すべての下位階層の部品を持ち込む。<br>    
        /// falseの場合、すべての下位階層の部品を持ち込まない。<br>    
        /// この値は内部参照で挿入する場合のみ有効。</param>    
        /// <param name="read_only">trueの場合は外部参照ファイルを読み込み専用で開く。<br>    
        /// falseの場合、読み込み専用では開かない。<br>    
        /// この値は外部参照ファイルを配置する場合のみ有効。</param>    
        /// <param name="zvec">Z軸方向のベクトルを指定。</param>    
        /// <param name="xvec">X軸方向のベクトルを指定。</param>    
        /// <returns>返りはSxEntPartクラスのインスタンスに部品IDが入ったものが返る。<br>    
        /// 一番最初に配置した部品の部品IDが格納されている。</returns>    
        public static SxEntPart put(SxFileModel filemodel, bool external, SxPos pos, bool alllevel, bool read_only, SxVec zvec, SxVec xvec)
        {
            // Places the model with a rotation given as z and x axis vectors, which are first
            // turned into Euler angles.
            if (SxSys.isViewer() == 1 && SxSys.check_viewer)
            {
                throw SxException.createException(SxEx.CANT_USE_IN_SXVIEW);
            }

            // The matrix is built from the z and x axes. isRotation must hold, otherwise
            // NOT_ROTATION_MAT is thrown before anything is sent to the host.
            SxMatrix3 rmat = new SxMatrix3(zvec, xvec);
            if (!rmat.isRotation())
            {
                throw SxException.createException(SxEx.NOT_ROTATION_MAT);
            }

            // The Euler angles from the matrix are taken to be radians, since they are passed to
            // putRad, which converts to degrees for put.
            double[] ea = rmat.getEulerAngle();

            return SxEntPart.putRad(filemodel, external, pos, alllevel, read_only, ea[0], ea[1], ea[2]);
        }


        /// <summary>    
        /// 参照部品を配置を指定して配置します。    
        /// </summary>    
        /// <param name="filemodel">参照先モデルファイルをSxFileModelのインスタンスで指定。</param>    
        /// <param name="external">trueの場合は外部参照で挿入し、    
        /// falseの場合は内部参照で挿入。</param>    
        /// <param name="pos">参照先モデルの原点を配置すべく座標値を指定。</param>    
        /// <param name="alllevel">すべての下位階層の部品を持ち込むかどうかを指定。<br>    
        /// trueの場合、すべての下位階層の部品を持ち込む。<br>    
        /// falseの場合、すべての下位階層の部品を持ち込まない。<br>    
        /// この値は内部参照で挿入する場合のみ有効。</param>    
        /// <param name="read_only">trueの場合は外部参照ファイルを読み込み専用で開く。<br>    
        /// falseの場合、読み込み専用では開かない。<br>    
        /// この値は外部参照ファイルを配置する場合のみ有効。</param>    
        /// <param name="rm">回転させるための行列。行列にスケール変形などが含まれる場合はエラー。</param>    
        /// <returns>返りはSxEntPartクラスのインスタンスに部品IDが入ったものが返る。<br>    
        /// 一番最初に配置した部品の部品IDが格納されている。</returns>    
        public static SxEntPart put(SxFileModel filemodel, bool external, SxPos pos, bool alllevel, bool read_only, SxMatrix3 rm)
        {
            // Same path as the vector overload, but the caller supplies the matrix directly.
            if (SxSys.isViewer() == 1 && SxSys.check_viewer)
            {
                throw SxException.createException(SxEx.CANT_USE_IN_SXVIEW);
            }

            // A matrix that fails isRotation, for example one with scaling, is rejected with
            // NOT_ROTATION_MAT. A null rm throws a NullReferenceException here, and nothing in
            // this overload logs it.
            if (!rm.isRotation())
            {
                throw SxException.createException(SxEx.NOT_ROTATION_MAT);
            }

            double[] ea = rm.getEulerAngle();

            return SxEntPart.putRad(filemodel, external, pos, alllevel, read_only, ea[0], ea[1], ea[2]);
        }


        /// <summary>    
        /// 参照部品を配置を指定して配置します。    
        /// </summary>    
        /// <param name="filemodel">参照先モデルファイルをSxFileModelのインスタンスで指定。</param>    
        /// <param name="external">trueの場合は外部参照で挿入し、    
        /// falseの場合は内部参照で挿入。</param>    
        /// <param name="pos">参照先モデルの原点を配置すべく座標値を指定。</param>    
        /// <param name="angx">X軸回りに角度を指定。</param>    
        /// <param name="angy">Y軸回りに角度を指定。</param>    
        /// <param name="angz">Z軸回りに角度を指定。</param>    
        /// <returns>返りはSxEntPartクラスのインスタンスに部品IDが入ったものが返る。<br>    
        /// 一番最初に配置した部品の部品IDが格納されている。</returns>    
        public static SxEntPart put(SxFileModel filemodel, bool external, SxPos pos, double angx, double angy, double angz)
        {
            // Short form of put in degrees.
            if (SxSys.isViewer() == 1 && SxSys.check_viewer)
            {
                throw SxException.createException(SxEx.CANT_USE_IN_SXVIEW);
            }
            // alllevel and read_only are both fixed to false, so internal insertion places only
            // the top part and an external file opens in shared mode.
            return SxEntPart.put(filemodel, external, pos, false, false, angx, angy, angz);
        }

        /// <summary>    
        /// 参照部品を配置を指定して配置します。    
        /// </summary>    
        /// <param name="filemodel">参照先モデルファイルをSxFileModelのインスタンスで指定。</param>    
        /// <param name="external">trueの場合は外部参照で挿入し、    
        /// falseの場合は内部参照で挿入。</param>    
        /// <param name="pos">参照先モデルの原点を配置すべく座標値を指定。</param>    
        /// <param name="angx">X軸回りに角度を指定。</param>    
        /// <param name="angy">Y軸回りに角度を指定。</param>    
        /// <param name="angz">Z軸回りに角度を指定。</param>    
        /// <returns>返りはSxEntPartクラスのインスタンスに部品IDが入ったものが返る。<br>    
        /// 一番最初に配置した部品の部品IDが格納されている。    
        /// </returns>    
        public static SxEntPart putRad(SxFileModel filemodel, bool external, SxPos pos, double angx, double angy, double angz)
        {
            // Short form of putRad.
            if (SxSys.isViewer() == 1 && SxSys.check_viewer)
            {
                throw SxException.createException(SxEx.CANT_USE_IN_SXVIEW);
            }

            // The conversion to degrees happens here because the degree-based put converts back to
            // radians.
            double rx = SxMatrix3.radToDeg(angx);
            double ry = SxMatrix3.radToDeg(angy);
            double rz = SxMatrix3.radToDeg(angz);

            return SxEntPart.put(filemodel, external, pos, false, false, rx, ry, rz);
        }
        /// <summary>    
        /// 参照部品を配置を指定して配置します。    
        /// </summary>    
        /// <param name="filemodel">参照先モデルファイルをSxFileModelのインスタンスで指定。</param>    
        /// <param name="external">trueの場合は外部参照で挿入し、    
        /// falseの場合は内部参照で挿入。</param>    
        /// <param name="pos">参照先モデルの原点を配置すべく座標値を指定。</param>    
        /// <param name="zvec">Z軸方向のベクトルを指定。</param>    
        /// <param name="xvec">X軸方向のベクトルを指定。</param>    
        /// <returns>返りはSxEntPartクラスのインスタンスに部品IDが入ったものが返る。<br>    
        /// 一番最初に配置した部品の部品IDが格納されている。</returns>    
        public static SxEntPart put(SxFileModel filemodel, bool external, SxPos pos, SxVec zvec, SxVec xvec)
        {
            // Short vector form with alllevel and read_only set to false.
            if (SxSys.isViewer() == 1 && SxSys.check_viewer)
            {
                throw SxException.createException(SxEx.CANT_USE_IN_SXVIEW);
            }

            // The same rotation check as the long vector overload. The resulting angles go through
            // putRad with false for both flags.
            SxMatrix3 rmat = new SxMatrix3(zvec, xvec);
            if (!rmat.isRotation())
            {
                throw SxException.createException(SxEx.NOT_ROTATION_MAT);
            }

            double[] ea = rmat.getEulerAngle();

            return SxEntPart.putRad(filemodel, external, pos, false, false, ea[0], ea[1], ea[2]);
        }
        /// <summary>    
        /// 参照部品を配置を指定して配置します。    
        /// </summary>    
        /// <param name="filemodel">参照先モデルファイルをSxFileModelのインスタンスで指定。</param>    
        /// <param name="external">trueの場合は外部参照で挿入し、    
        /// falseの場合は内部参照で挿入。</param>    
        /// <param name="pos">参照先モデルの原点を配置すべく座標値を指定。</param>    
        /// <param name="rm">回転させるための行列。行列にスケール変形などが含まれる場合はエラー。</param>    
        /// <returns>返りはSxEntPartクラスのインスタンスに部品IDが入ったものが返る。<br>    
        /// 一番最初に配置した部品の部品IDが格納されている。</returns>    
        public static SxEntPart put(SxFileModel filemodel, bool external, SxPos pos, SxMatrix3 rm)
        {
            // Short matrix form with alllevel and read_only set to false.
            if (SxSys.isViewer() == 1 && SxSys.check_viewer)
            {
                throw SxException.createException(SxEx.CANT_USE_IN_SXVIEW);
            }

            // The matrix must pass isRotation, and its Euler angles are then passed on as radians.
            if (!rm.isRotation())
            {
                throw SxException.createException(SxEx.NOT_ROTATION_MAT);
            }

            double[] ea = rm.getEulerAngle();

            return SxEntPart.putRad(filemodel, external, pos, false, false, ea[0], ea[1], ea[2]);
        }

        /// <summary>    
        /// パーツを別名で保存します。    毎回保存ディレクトリを指定する必要がある。  
        /// </summary>    
        /// <param name="path">新しいモデルファイルが存在するディレクトリ。<br>    
        /// 「\\」「/」のどちらを使用しても構わない。記述しない場合は、<br>   
        /// 同じディレクトリにモデルファイルがあるものとみなす。</param>    
        /// <param name="fname">新しく作るモデルファイル名。指定しない場合は、部品名称がそのままファイル名となる。</param>    
        /// <param name="comment">新しく作るモデルファイルのコメント。指定しない場合は、" "のコメントとなる</param>    
        public void saveAs(string path, string fname, string comment)
        {
            // Saves this part as a model file. Path and file name fall back to values from the
            // part detail, and the script then carries file name, protection, password, directory,
            // comment and save level.
            try
            {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer)
                {
                    throw SxException.createException(SxEx.CANT_USE_IN_SXVIEW);
                }

                string[] cmd = new string[20];
                SxCom sxcom = SxSys.getSxCom();

                SxSys.clear_str(cmd);


                // The part detail supplies the defaults for an empty path or an empty file name.
                SxInfPart part = this.getInfDetail();

                string sx_fname = null;
                string sx_path = null;
                string sx_comment = null;

                // An empty path falls back to part.path and fails with error code 7 if that is
                // empty as well. A given path may be up to 256 bytes.
                if (path == null || path == "")
                {
                    sx_path = part.path;
                    if (sx_path == null || sx_path == "")
                    {
                        throw SxException.createException(7);
                    }
                }
                else
                {
                    if (SxSys.byteLeng(path) > 256)
                    {
                        throw SxException.createException(SxEx.EXCESSIVE_STRING);
                    }
                    sx_path = path;
                }
                // An empty file name falls back to the part name and fails with error code 8 if
                // that is empty. A given name may be up to 40 bytes.
                if (fname == null || fname == "")
                {
                    sx_fname = part.name;
                    if (sx_fname == null || sx_fname == "")
                    {
                        throw SxException.createException(8);
                    }
                }
                else
                {
                    if (SxSys.byteLeng(fname) > 40)
                    {
                        throw SxException.createException(SxEx.EXCESSIVE_STRING);
                    }
                    sx_fname = fname;
                }

                //パーツ名で.icdがついてしまった時には除去する

                if (String.Compare(System.IO.Path.GetExtension(sx_fname), ".icd", true) == 0)
                {
                    // A .icd extension is detected case-insensitively and stripped, so Gear.ICD is
                    // sent as Gear. GetFileNameWithoutExtension also drops any directory part
                    // written into the name.
                    sx_fname = System.IO.Path.GetFileNameWithoutExtension(sx_fname);
                }

                // An empty comment is sent as one space. A given comment may be up to 80 bytes, a
                // larger limit than the 48 bytes used in setName.
                if (comment == null || comment == "")
                {
                    sx_comment = " ";
                }
                else
                {
                    if (SxSys.byteLeng(comment) > 80)
                    {
                        throw SxException.createException(SxEx.EXCESSIVE_STRING);
                    }
                    sx_comment = comment;
                }

                int cmd_no = 0;

                cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, ";GXDMY;APLSAV;SAPRT");
                cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0} IDEND", this.id);
                // Slashes are doubled in the file name, the directory and the comment. A path
                // written with forward slashes therefore travels with each one doubled.
                cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, ".FILEx /{0}/", sx_fname.Replace("/", "//"));
                cmd[cmd_no++] = ".PRTCT /0/";
                cmd[cmd_no++] = ".PASSWD /        /";
                // The directory is either the caller's path or part.path, and it gets the same
                // slash doubling as the other fields.
                cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, ".DIRx /{0}/", sx_path.Replace("/", "//"));
                cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, ".COMMENTx /{0}/", sx_comment.Replace("/", "//"));
                SxInfSys si = SxSys.getInf();
                // The save level packs the system version and level as two zero-padded two-digit
                // numbers. Example: version 5 and level 3 give .SAVLVL /0503/.
                cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, ".SAVLVL /{0:d2}{1:d2}/", si.version, si.level);
                cmd[cmd_no++] = ";@JVEND";

                sxcom.exec(cmd, true);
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
        /// 参照図で参照した参照先のSigmaXELファイルを読むstatic関数    
        /// </summary>    
        /// <param name="read_only">trueは、参照先図面を読み込み専用で開きます。falseを指定すると、共有モードで開きます。</param>    
        /// <param name="passwd">パスワードをセットします。パスワードがセットされていない場合、memをNULLにして下さい。<br>    
        /// パスワードがセットされていない場合は、mem文字列全てをNULLにして下さい。</param>    
        internal SxModel open( bool read_only, string passwd)
        {
            // Opens the model file that an external part refers to. Internal parts are refused.
            try
            {
                // A part that is not external raises GETINF_PART, even though the detail query
                // itself succeeded.
                SxInfPart info = this.getInfDetail();
                if (!info.is_external)
                {
                    throw SxException.createException(SxEx.GETINF_PART);
                }
                // The file model is built from the part's path and its referenced model name with
                // .icd appended. Opening and password handling are left to SxFileModel.open.
                SxFileModel fm = new SxFileModel(
                    info.path,
                    info.ref_model_name + ".icd"
                    );
                return fm.open(read_only, passwd);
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
        /// このアセンブリまたは部品が含まれるSigmaXELページをアクティブにします。『このアセンブリまたは部品』は暗黙のオブジェクトです。     
        /// </summary>    
        /// <returns>SigmaXELページのウィンドウが存在しないときは、nullを返します。    
        /// </returns>    
        public SxWindow setActive()
        {
            // win is declared outside the try so that the catch can return the window even when
            // the part command fails with PART_ACTIVE.
            SxWindow win = null;
            try
            {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer)
                {
                    throw SxException.createException(SxEx.CANT_USE_IN_SXVIEW);
                }

                string[] cmd = new string[20];
                int cmd_no = 0;

                // A part without a page raises error code 24 before anything is activated.
                SxWF wf = this.getWF();
                if (wf == null)
                {
                    throw SxException.createException(24);
                }

                // The page is activated first, then the part is selected with PTINP and @PICKID in
                // a separate script.
                win = wf.setActive(); // ページをアクティブにする

                SxSys.clear_str(cmd); // コマンド配列を初期化

                cmd[cmd_no++] = ";TD4MOD;PTINP";
                cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0} IDEND", this.id);
                cmd[cmd_no++] = ";GXDMY;@JVEND";

                SxSys.getSxCom().exec(cmd, true);
                return win;
            }
            catch (SxException e)
            {
                // An SxException whose second ircode entry equals PART_ACTIVE is swallowed, and
                // the window is returned as on success. Every other SxException is logged and
                // rethrown.
                if (e.ircode[1] != SxEx.PART_ACTIVE)
                {
                    SxException.writeLog(e);
                    throw e;
                }
                return win;
            }
            catch (System.Exception e)
            {
                SxException.writeLog(e);
                throw e;
            }
        }

        /// <summary>    
        /// (過去の資産の関係上オーバーロードメソッドとして残してあります。setActive()と機能は同じです)<br>    
        /// checkWin==trueの場合は、部品を置く予定の別のモデルをSxPageに送ります<br>  
        /// checkWin==falseの場合に、このメソッドの説明どおりの処理をSxPartは行います。<br>    
        /// このアセンブリまたは部品が含まれるSigmaXELページをアクティブにします。『このアセンブリまたは部品』は暗黙のオブジェクト。    
        /// </summary>    
        /// <param name="check_win">SigmaXELページのウィンドウが存在しないときは、   
        /// 例外を発生させるかどうか。<br>    
        /// trueの場合は、例外を発生させる。<br>    
        /// falseの場合は、例外を発生させない。</param>    
        public void setActive(bool check_win)
        {
            // Both paths end up sending the same three-line PTINP script for this part.
            try
            {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer)
                {
                    throw SxException.createException(SxEx.CANT_USE_IN_SXVIEW);
                }

                // With check_win true, the full setActive runs, including the page lookup that
                // fails with error code 24 when no page exists.
                if (check_win)
                {
                    this.setActive();
                }
                else
                {
                    // With check_win false, only the part selection script is sent, without
                    // looking up or activating the page first.
                    string[] cmd = new string[20];
                    int cmd_no = 0;

                    SxSys.clear_str(cmd);

                    cmd[cmd_no++] = ";TD4MOD;PTINP";
                    cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0} IDEND", this.id);
                    cmd[cmd_no++] = ";GXDMY;@JVEND";

                    SxSys.getSxCom().exec(cmd, true);
                }
            }
            catch (SxException e)
            {
                // PART_ACTIVE is swallowed here too, so in both paths an already active part
                // returns normally.
                if (e.ircode[1] != SxEx.PART_ACTIVE)
                {
                    SxException.writeLog(e);
                    throw e;
                }
            }
            catch (System.Exception e)
            {
                SxException.writeLog(e);
                throw e;
            }
        }

        /// <summary>    
        /// 選択した部品を、別の部品に置き換えます。    
        /// </summary>    
        /// <param name="part">置き換える部品。</param>    
        /// <param name="chang_all">trueは複数ある参照先の部品を一括で置き換えます。<br>    
        /// falseは部品のみ置き換えます。</param>    
        public void replace(SxEntPart part, bool chang_all)
        {
            // Replaces this part with another part already in the model. The reply's first part
            // then becomes this object.
            try
            {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer)
                {
                    throw SxException.createException(SxEx.CANT_USE_IN_SXVIEW);
                }

                string[] cmd = new string[20];
                int cmd_no = 0;

                SxSys.clear_str(cmd);
                // The first line is built in two steps. The mode string is set, then ;BUHIN is
                // appended while cmd_no advances, so the ALLCHG switch below lands alone on the
                // second line.
                cmd[cmd_no] = ";TD4MOD;PTRPL;PTRFL"; // 部品置換え,実行要求
                cmd[cmd_no++] += ";BUHIN";
                if (chang_all) { cmd[cmd_no++] += ";@ION;ALLCHG"; } // 一括置換え
                else { cmd[cmd_no++] += ";@IOFF;ALLCHG"; } // この部品のみ置換え
                cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0} IDEND", this.id); // 部品の物体ID(PICKID)
                cmd[cmd_no++] = ".SHORI / 0/"; // 実行要求(SHORI)
                // The replacement part is picked second, after this part and a .SHORI line. A null
                // part throws a NullReferenceException here, which the general catch logs.
                cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0} IDEND", part.id); // 部品の物体ID(PICKID)
                cmd[cmd_no++] = ".SHORI / 0/"; // 実行要求(SHORI)
                cmd[cmd_no++] = ";GXDMY;@JVEND";

                SxCom sxcom = SxSys.getSxCom();
                sxcom.exec(cmd, true);

                // The first entry of the reply replaces this object's id and part_id.
                SxEntPart[] parts = sxcom.getEntPartList();
                if (parts != null)
                {
                    this.id = parts[0].id;
                    this.part_id = parts[0].part_id;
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
        /// 選択した部品を、別の部品に置き換えます。     
        /// </summary>    
        /// <param name="filemodel">参照先モデルファイルをSxFileModelのインスタンスで指定。</param>    
        /// <param name="passwd">パスワード指定する文字列。<br>    
        /// (既に暗黙の外部ファイル参照される部品が存在する場合、そのファイル内の部品とおきかえる。)</param>    
        /// <param name="chang_all">trueは複数ある参照先の部品を一括で置き換えます。<br>    
        /// falseは部品のみ置き換えます。</param>    
        public void replace(SxFileModel filemodel, string passwd, bool chang_all)
        {
            // Replaces this part with a part loaded from a model file, using an optional password.
            // The file fields follow the pick of this part.
            try
            {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer)
                {
                    throw SxException.createException(SxEx.CANT_USE_IN_SXVIEW);
                }

                string[] cmd = new string[20];
                int cmd_no = 0;


                SxSys.clear_str(cmd);
                // Unlike the other replace overload, ;BUHIN is appended without advancing cmd_no,
                // so the mode, ;BUHIN and the ALLCHG switch all share the first line.
                cmd[cmd_no] = ";TD4MOD;PTRPL;PTREP;ARGSTD"; // 部品置換え,実行要求
                cmd[cmd_no] += ";BUHIN";
                if (chang_all) { cmd[cmd_no++] += ";@ION;ALLCHG"; } // 一括置換え
                else { cmd[cmd_no++] += ";@IOFF;ALLCHG"; } // この部品のみ置換え
                cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0} IDEND", this.id); // 部品の物体ID(PICKID)
                cmd[cmd_no++] = ".SHORI / 0/"; // 実行要求(SHORI)
                cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, ".FILEx /{0}/", filemodel.getFileNameNoExt()); // SigmaXELファイル名称
                // The password field is eight characters wide. An empty or null password is sent
                // as eight spaces, and a given one is padded on the right to eight characters.
                if (passwd == null || passwd == "")
                {
                    cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, ".PASSWD /        /");
                }
                else
                {
                    cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, ".PASSWD /{0}/", passwd.PadRight(8, ' '));
                }
                // The directory from getDir is sent without slash doubling. The file always opens
                // in mode 0.
                cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, ".DIRx /{0}/", filemodel.getDir()); // ディレクトリ名(DIRx)
                cmd[cmd_no++] = ".OPMODE /0/"; // 共有モード(OPMODE)
                // Four .SHORI lines follow the file fields before the terminator.
                cmd[cmd_no++] = ".SHORI / 0/"; // 実行要求(SHORI)
                cmd[cmd_no++] = ".SHORI / 0/"; // 実行要求(SHORI)
                cmd[cmd_no++] = ".SHORI / 0/"; // 実行要求(SHORI)
                cmd[cmd_no++] = ".SHORI / 0/"; // 実行要求(SHORI)
                cmd[cmd_no++] = ";GXDMY;@JVEND";

                SxCom sxcom = SxSys.getSxCom();
                sxcom.exec(cmd, true);
                // As in the other replace, the first reply entry becomes this object.
                SxEntPart[] parts = sxcom.getEntPartList();
                if (parts != null)
                {
                    this.id = parts[0].id;
                    this.part_id = parts[0].part_id;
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
        /// パスワードチェック処理を省いた新規パーツの取り込み。    
        /// </summary>    
        /// <param name="filemodel">参照先モデルファイルをSxFileModelのインスタンスで指定。</param>    
        /// <param name="chang_all">trueは複数ある参照先の部品を一括で置き換えます。<br>    
        /// falseは部品のみ置き換えます。</param>    
        public void replace(SxFileModel filemodel, bool chang_all)
        {
            // An empty password is passed on, which the three-argument overload sends as eight
            // spaces.
            if (SxSys.isViewer() == 1 && SxSys.check_viewer)
            {
                throw SxException.createException(SxEx.CANT_USE_IN_SXVIEW);
            }
            string passwd = "";
            this.replace(filemodel, passwd, chang_all);
        }

        internal void reload()
        {
            try
            {
                string[] cmd = new string[20];
                int cmd_no = 0;

                SxSys.clear_str(cmd);

                // No viewer guard runs in this method. It is internal, so its callers decide when
                // it runs.
                cmd[cmd_no++] = ";TD4MOD;PTSAI";
                cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0} IDEND", this.id);
                cmd[cmd_no++] = "@GO";
                cmd[cmd_no++] = ".SHORI / 0/";
                cmd[cmd_no++] = ".SHORI / 0/";
                cmd[cmd_no++] = ";GXDMY;@JVEND";

                SxCom sxcom = SxSys.getSxCom();
                sxcom.exec(cmd, true);

                // A null reply leaves id and part_id unchanged.
                SxEntPart[] parts = sxcom.getEntPartList();
                if (parts != null)
                {
                    this.id = parts[0].id;
                    this.part_id = parts[0].part_id;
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
        /// 外部参照部品のアクセス権を変更します。    
        /// </summary>    
        /// <param name="read_only">アクセス権を変更します。<br>    
        /// trueの場合は参照先モデルファイルを読込専用とし、<br>    
        /// falseの場合は共有モードとします。</param>    
        public void setAccess(bool read_only)
        {
            // Switches an external part between read-only and shared access.
            try
            {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer)
                {
                    throw SxException.createException(SxEx.CANT_USE_IN_SXVIEW);
                }

                string[] cmd = new string[20];
                int cmd_no = 0;

                // The detail is queried first, and internal parts are refused with PASSING_ERR
                // before any command is built.
                if (!this.getInfDetail().is_external)
                {
                    throw SxException.createException(SxEx.PASSING_ERR);
                }

                SxSys.clear_str(cmd);

                // The two modes use different command strings and different .SHORI values:
                // read-only sends / 0/ and shared sends / 2/.
                if (read_only)
                {
                    cmd[cmd_no++] = ";TD4MOD;PTACC;TARLS;TAFLLW";
                }
                else
                {
                    cmd[cmd_no++] = ";TD4MOD;PTACC;TAGET";
                }
                cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0} IDEND", this.id);
                cmd[cmd_no++] = "@GO";
                if (!read_only)
                {
                    cmd[cmd_no++] = ".SHORI / 2/";
                }
                else
                {
                    cmd[cmd_no++] = ".SHORI / 0/";
                }
                cmd[cmd_no++] = ";GXDMY;@JVEND";

                SxCom sxcom = SxSys.getSxCom();
                sxcom.exec(cmd, true);

                // As in the other calls that can renumber a part, the first reply entry replaces
                // this object's ids.
                SxEntPart[] parts = sxcom.getEntPartList();
                if (parts != null)
                {
                    this.id = parts[0].id;
                    this.part_id = parts[0].part_id;
                }
            }
            catch (SxException e)
            {
                // Three specific codes in ircode[1] are swallowed without logging, so the call
                // returns normally when the host reports any of them. The id update above does not
                // run in that case.
                if (e.ircode[1] != 2189 && e.ircode[1] != 2182 && e.ircode[1] != 2127)
                {
                    SxException.writeLog(e);
                    throw e;
                }
            }
            catch (System.Exception e)
            {
                SxException.writeLog(e);
                throw e;
            }
        }

        /// <summary>
        /// 3Dツリーを生成する
        /// </summary>
        internal static SxModel createStructure(SxModel model, bool detail, int text_type)
        {
            // Builds the tree for a model that is already open and returns whatever model SxSys
            // reports as active afterwards.
            try
            {
                string[] cmd = new string[20];
                int cmd_no = 0;

                SxSys.clear_str(cmd);


                // The model is activated first. The return value is SxSys.getInf().active_model
                // after the command, not the model that was passed in.
                model.setActive();

                // The whole command is one line built with +=: tree mode, the detail switch, the
                // table choice and then the target. text_type 1 to 3 choose TBL1 to TBL3 and 4
                // chooses TBLD, and any other value throws PASSING_ERR before exec.
                cmd[cmd_no] = ";PATREE;TREENEW";
                if (detail)
                {
                    cmd[cmd_no] += ";@ION;DTL"; // 部品属性情報も出力する
                }
                else
                {
                    cmd[cmd_no] += ";@IOFF;DTL"; // 部品属性情報を出力しない
                }
                // ツリー生成現物選択
                switch (text_type)
                {
                    case 1:
                        cmd[cmd_no] += ";TBL1";
                        break;
                    case 2:
                        cmd[cmd_no] += ";TBL2";
                        break;
                    case 3:
                        cmd[cmd_no] += ";TBL3";
                        break;
                    case 4:
                        cmd[cmd_no] += ";TBLD";
                        break;
                    default:
                        throw SxException.createException(SxEx.PASSING_ERR);
                }

                //ツリー出力対象（全出力）
                cmd[cmd_no++] += ";TGVIEW";

                // GO without a leading @ is sent as its own line after the single command line.
                cmd[cmd_no++] = "GO";
                cmd[cmd_no++] = ";@JVEND";

                SxSys.getSxCom().exec(cmd, true);

                // The active model is read back from system info rather than from the SxCom reply.
                return SxSys.getInf().active_model;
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
        /// 3Dツリーを生成する（外部参照モデルを含める場合はこちら）
        /// </summary>
        internal static SxModel createStructure(SxFileModel filemodel, string passwd, bool detail, int text_type)
        {
            // Builds the tree from a model file, with references, instead of an open model.
            try
            {
                string[] cmd = new string[20];
                int cmd_no = 0;

                SxSys.clear_str(cmd);

                cmd[cmd_no] = ";PATREE;TREENEW";
                if (detail)
                {
                    cmd[cmd_no] += ";@ION;DTL"; // 部品属性情報も出力する
                }
                else
                {
                    cmd[cmd_no] += ";@IOFF;DTL"; // 部品属性情報を出力しない
                }
                // ツリー生成現物選択
                switch (text_type)
                {
                    // The text_type mapping here differs from the model overload: 4 chooses TBL1,
                    // 1 TBL2, 2 TBL3 and 3 TBLD. Any other value throws PASSING_ERR.
                    case 4:
                        cmd[cmd_no] += ";TBL1";
                        break;
                    case 1:
                        cmd[cmd_no] += ";TBL2";
                        break;
                    case 2:
                        cmd[cmd_no] += ";TBL3";
                        break;
                    case 3:
                        cmd[cmd_no] += ";TBLD";
                        break;
                    default:
                        throw SxException.createException(SxEx.PASSING_ERR);
                }


                //ツリー出力対象（外部参照も含める）
                cmd[cmd_no++] += ";TGFILE";

                // This overload uses the .FILE field, not .FILEx, with the name without extension.
                cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, ".FILE /{0}/", filemodel.getFileNameNoExt());
                // The password field follows the eight-character rule used in replace: spaces when
                // empty, right-padded otherwise. The directory and mode 0 follow.
                if (passwd == null || passwd == "")
                {
                    cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, ".PASSWD /        /");
                }
                else
                {
                    cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, ".PASSWD /{0}/", passwd.PadRight(8, ' '));
                }
                cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, ".DIRx /{0}/", filemodel.getDir());
                cmd[cmd_no++] = ".OPMODE /0/";

                cmd[cmd_no++] = ";@JVEND";

                SxSys.getSxCom().exec(cmd, true);

                // The result is read from system info, as in the other overload.
                return SxSys.getInf().active_model;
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
        /// Saves the tree of an open model with the TREESAVE mode. Nothing is read back.
        /// </summary>
        internal static void createStructureCsv(SxModel model, bool detail)
        {
            try
            {
                string[] cmd = new string[20];
                int cmd_no = 0;

                SxSys.clear_str(cmd);

                model.setActive();

                // The mode and detail switch share one line, then cmd_no advances once. GO and the
                // terminator follow.
                cmd[cmd_no]=";PATREE;TREESAVE";
                if (detail)
                {
                    cmd[cmd_no] += ";@ION;DTL"; // 部品属性情報も出力する
                }
                else
                {
                    cmd[cmd_no] += ";@IOFF;DTL"; // 部品属性情報を出力しない
                }
                cmd_no++;

                cmd[cmd_no++] = "GO";

                cmd[cmd_no++] = ";@JVEND";

                // exec's second argument is false here, while both createStructure overloads pass
                // true.
                SxSys.getSxCom().exec(cmd, false);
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
        /// 現在アクティブになっている部品状態ページのトップレベルにあるアクティブな部品を非アクティブにします。
        /// </summary>    
        public static void setActiveTop()
        {
            // Releases the active part at the top level of the current page.
            try
            {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer)
                {
                    throw SxException.createException(SxEx.CANT_USE_IN_SXVIEW);
                }

                SxCom sxcom = SxSys.getSxCom();
                string[] cmd = new string[5];
                // With no active window the method does nothing.
                SxWindow win = SxWindow.getActive();
                if (win != null)
                {
                    SxWF wf = win.getInf().wf;

                    // A window whose info has no page gets setDim(true) before the release script
                    // is sent.
                    if (wf == null)
                    {
                        win.setDim(true); //モデルページだった場合には部品状態ページにして、下で部品状態保持解除を行う
                    }

                    // The script has a mode line, a bare @GO with no pick, and the terminator,
                    // sent through the one-argument exec.
                    cmd[0] = ";TD4MOD;PTINP";
                    cmd[1] = "@GO";
                    cmd[2] = ";@JVEND";
                    sxcom.exec(cmd);
                }
            }
            catch (SxException e)
            {
                // PART_ACTIVE is swallowed, so calling this when no part is active returns
                // normally.
                if (e.ircode[1] != SxEx.PART_ACTIVE)
                {
                    SxException.writeLog(e);
                    throw e;
                }
            }
            catch (System.Exception e)
            {
                SxException.writeLog(e);
                throw e;
            }
        }

        /// <summary>    
        /// 現在アクティブになっている部品状態ページのトップレベルにあるアクティブな部品に名前を設定する静的メソッド<br>    <a href="sample12.htm">( 部品生成サンプル )</a>
        /// </summary>    
        /// <param name="name">部品名称。20Byte以内。<br> 
        /// SX的に英数カナ40文字、漢字20文字。</param>    
        /// <param name="comment">名コメント。40Byte以内。<br>    
        /// SX的に英数カナ 80文字、漢字40文字。</param>
        public static void setNameTop(string name, string comment)
        {
            // There is no try/catch and no host script in this method. It only forwards name and
            // comment to the page.
            if (SxSys.isViewer() == 1 && SxSys.check_viewer)
            {
                throw SxException.createException(SxEx.CANT_USE_IN_SXVIEW);
            }

            // The active model's global page receives the name and comment through setNameTopPart.
            // A missing model or page makes the call a silent no-op.
            SxModel model = SxModel.getActive();
            if (model != null)
            {
                SxWF wf = model.getGlobalWF();
                if (wf != null)
                {
                    wf.setNameTopPart(name, comment);
                }
            }
        }

        /// <summary>    
        /// 部品に材質情報を設定します。    
        /// </summary>    
        ///<param name="mat">材質情報。Null指定で材質情報を削除します。</param>    
        public void setInfMaterial(SxInfMaterial mat)
        {
            // Sets or removes material data on this part through the VOL3D mode. Code 296 is
            // ignored.
            try
            {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer)
                {
                    throw SxException.createException(SxEx.CANT_USE_IN_SXVIEW);
                }

                string[] cmd = new string[20];
                int cmd_no = 0;

                SxCom sxcom = SxSys.getSxCom();

                // A null material removes the data: the @WINID line carries VISI 6, and no fields
                // follow @GO.
                if (mat == null)
                {
                    cmd[cmd_no++] = ";VOL3D;SET0;DEL1";
                    // The delete path sends three lines plus the terminator.
                    cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, "@WINID ID {0} VISI 6 IDEND", this.id);
                    cmd[cmd_no++] = "@GO";
                }
                else
                {
                    cmd[cmd_no++] = ";VOL3D;SET0;SET1";
                    cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, "@WINID ID {0} IDEND", this.id);
                    cmd[cmd_no++] = "@GO";
                    cmd[cmd_no++] = ".SHORI / 0/";
                    // Names up to 64 bytes go whole into ZAI1, and ZAI2 gets a one-space
                    // placeholder.
                    if (SxSys.byteLeng(mat.name) <= 64)
                    {
                        cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, ".ZAI1 /{0}/", mat.name.Replace("/", "//"));
                        cmd[cmd_no++] = ".ZAI2 / /";
                    }
                    else
                    {
                        // Longer names are cut by divideString at roughly 40 bytes, before slash
                        // doubling, unlike setName, which cuts after escaping. Example: a 70-byte
                        // single-byte name sends 40 characters in ZAI1 and 30 in ZAI2.
                        string[] divstr = SxEntPart.divideString(mat.name);
                        cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, ".ZAI1 /{0}/", divstr[0].Replace("/", "//"));
                        cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, ".ZAI2 /{0}/", divstr[1].Replace("/", "//"));
                    }
                    cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, ".KIG /{0}/", mat.matid.Replace("/", "//"));
                    // Specific gravity uses four decimals. The array entries and the two scalars
                    // use D3, which pads an integer to three digits, so 5 is sent as 005.
                    cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, ".HIJYU /{0:F4}/", mat.spe_grav);
                    cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, ".DIF /{0:D3},{1:D3},{2:D3},{3:D3}/", mat.dif[0], mat.dif[1], mat.dif[2], mat.dif[3]);
                    cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, ".SPE /{0:D3},{1:D3},{2:D3},{3:D3}/", mat.spe[0], mat.spe[1], mat.spe[2], mat.spe[3]);
                    cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, ".SHI /{0:D3}/", mat.shi);
                    cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, ".ALP /{0:D3}/", mat.alpha);
                }
                cmd[cmd_no++] = ";GXDMY;@JVEND";
                sxcom.exec(cmd, true);
            }
            catch (SxException e)
            {
                // An SxException with ircode[1] equal to 296 is swallowed silently. Any other
                // SxException is logged and rethrown.
                if (e.ircode[1] != 296)
                {
                    SxException.writeLog(e);
                    throw e;
                }
            }
            catch (System.Exception e)
            {
                SxException.writeLog(e);
                throw e;
            }
        }
        /// <summary>    
        /// 同一部品情報を取得します。    
        /// </summary>    
        /// <returns>同一部品を配列で返します。    
        /// 同一部品が見つからない場合、nullを返します。</returns>    
        public SxEntPart[] getSamePartList()
        {
            // Asks for the parts identical to this one. takeOut and takeIn use the length of the
            // result.
            try
            {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer)
                {
                    throw SxException.createException(SxEx.CANT_USE_IN_SXVIEW);
                }

                SxCom sxcom = SxSys.getSxCom();
                string[] cmd = new string[5];

                // The JVUENT query with KIND 10 and this id; the reply is read as a part list.
                cmd[0] = string.Format(CultureInfo.InvariantCulture, ";JVUENT .KIND 10 .ENTID {0} :", this.id);
                cmd[1] = ";@JVEND";

                sxcom.exec(cmd);

                return sxcom.getEntPartList();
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
        /// このアセンブリ、部品に補足情報を設定します。<br>    
        /// .NET 1.1、Visual C#2003 では日本語(全角)を入力できません。
        /// </summary>    
        /// <param name="info">補足情報。制限文字数はありませんが、<br>
        /// 保存時にベース64エンコードするので、<br>
        /// 3倍弱のデータに変換されます。<br>
        /// 保存されるベース64でエンコードされたデータの制限は、<br>
        /// 1、5V ：247文字。<br>
        /// 1.5V以降：無制限。</param>    
        public void setInfEx(string info)
        {

            // Stores free text on this part. The text is Base64-encoded and sent in pairs of
            // lines, each carrying a chunk of at most 32 characters.
            try
            {
                SxCom sxcom = SxSys.getSxCom();

                int cmd_no = 0;

                // The text is encoded through SxSys.StringToBase64String first. The chunks are cut
                // from that encoded text, not from the original.
                info = SxSys.StringToBase64String(info);

                char[] c = { '\n','\0' };
                // The encoded text is then split on newline and NUL characters, and each piece is
                // chunked separately.
                string[] infox = info.Split(c);

                int num_infox = 0;

                SxObjArray infox_ary = new SxObjArray();

                foreach (string s in infox)
                {
                    int ms_len = s.Length;

                    int s_bpos;
                    int s_epos;
                    string buf = null;
                    string short_str = null;

                    if (num_infox == 0) { short_str = " "; }
                    else { short_str = "NEWLINE"; }

                    // Each piece is cut into 32-character chunks. The loop runs length / 32 + 1
                    // times and skips a final chunk of length zero. Example: 70 characters give
                    // chunks of 32, 32 and 6. 64 characters give two chunks, with the third pass
                    // skipped. An empty piece still sends one empty chunk.
                    for (int i = 0; i < ms_len / 32 + 1; i++)
                    {
                        s_bpos = i * 32;
                        if (ms_len < (i + 1) * 32)
                        {
                            s_epos = ms_len % 32;
                        }
                        else
                        {
                            s_epos = 32;
                        }
                        // s_epos is the chunk length, not an end index. A zero length is kept only
                        // for the first pass, so that an empty piece still produces one pair of
                        // lines.
                        if (s_epos == 0)
                        {
                            if (i > 0)
                            {
                                continue;
                            }
                            buf = "";
                        }
                        else
                        {
                            buf = s.Substring(s_bpos, s_epos);
                        }

                        // Each chunk sends a marker line and then the chunk with slashes doubled.
                        // The first chunk of the first piece gets a blank marker, the first chunk
                        // of each later piece gets NEWLINE, and every other chunk a blank marker.
                        infox_ary.addElement(string.Format(CultureInfo.InvariantCulture, "/{0}/", short_str));
                        infox_ary.addElement(string.Format(CultureInfo.InvariantCulture, "/ {0} /", buf.Replace("/", "//")));
                        short_str = " ";
                    }
                    num_infox++;
                }

                // The array is sized from the collected line count plus ten, which covers the mode
                // line, the pick line and the closing lines.
                string[] cmd = new string[infox_ary.Length + 10];
                cmd_no = 0;

                cmd[cmd_no++] = ";JVPIX;PSET";
                cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, "@WINID ID {0} IDEND", this.id);
                for (int i = 0; i < infox_ary.Length; i++)
                {
                    cmd[cmd_no++] = (string)infox_ary[i];
                }

                cmd[cmd_no++] = ";@GO";
                cmd[cmd_no++] = ";@JVEND";

                // This call uses the three-argument exec with true and false.
                sxcom.exec(cmd, true, false);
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
        /// このアセンブリ、部品に設定された補足情報を取得します。    
        /// </summary>    
        /// <returns>補足情報。<br>  
        /// 保存時にベース64エンコードするので、データ量は<br>
        /// 3倍弱のデータに変換されます。</returns>    
        public string getInfEx()
        {
            // Reads back the text set by setInfEx.
            try
            {
                SxCom sxcom = SxSys.getSxCom();
                string[] cmd = new string[5];
                int cmd_no = 0;

                cmd[cmd_no++] = ";JVPIX;PGET";
                cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, "@WINID ID {0} IDEND", this.id);
                cmd[cmd_no++] = ";@JVEND";

                // exec is called with both flags false, and the reply is read as a string list.
                sxcom.exec(cmd, false, false);

                string str = null;

                // The returned strings are joined in order and decoded from Base64 as one string.
                // With no strings in the reply the method returns null.
                string[] ret = sxcom.getStringList();

                if (ret != null)
                {
                    for (int i = 0; i < ret.Length; i++)
                    {
                        str += ret[i];
                    }
                    str = SxSys.Base64StringToString(str);
                }
                return str;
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
        /// このアセンブリ、部品に設定された補足情報を削除します。    
        /// </summary>    
        public void deleteInfEx()
        {
            // Removes the text set by setInfEx from this part.
            try
            {
                SxCom sxcom = SxSys.getSxCom();
                string[] cmd = new string[5];
                int cmd_no = 0;

                // A three-line PDEL script for this part. exec runs with both flags false, and
                // nothing is read back.
                cmd[cmd_no++] = ";JVPIX;PDEL";
                cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, "@WINID ID {0} IDEND", this.id);
                cmd[cmd_no++] = ";@JVEND";

                sxcom.exec(cmd, false, false);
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
        /// このアセンブリ、部品のパーツツリー情報を取得します。    
        /// </summary>   
        public SxInfPartTree getInfPartTree()
        {
            // Reads the tree info of this part.
            try
            {
                SxCom sxcom = SxSys.getSxCom();
                string[] cmd = new string[5];
                int cmd_no = 0;

                // The command and the KIND 5 query line are split over two lines here, unlike the
                // single-line JVGPID queries above. The reply is read as an SxInfPartTree.
                cmd[cmd_no++] = ";JVGPID";
                cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, ".KIND 5 .ID {0} :", this.id);
                cmd[cmd_no++] = ";@JVEND";

                sxcom.exec(cmd, false, false);

                return sxcom.getInfPartTree();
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
        /// 部品情報を取得します。<br>    
        /// 部品情報を取得する場合、    
        /// このメソッドを使うことにより、通信回数が減少するので、    
        /// パフォーマンスが向上します。    
        /// </summary>    
        /// <param name="partlist">部品情報を取得したい部品一覧。
        /// nullを指定すれば、そのnullは無視し、nullだらけの配列ならばnullを返す。</param>    
        /// <returns>部品情報の配列。    
        /// 送った配列に対して、対応した順番で情報が入っています。    
        /// 存在しない場合はその箇所がnullになっています。<br>
        /// partlistに無に等しい指定をすれば、nullを返す。<br>
        /// また、partlist内に部品以外を指定すればnullを返す。</returns>    
        public static SxInfPart[] getInfDetailList(SxEntPart[] partlist)
        {
            try
            {
                SxCom sxcom = SxSys.getSxCom();

                //ｺﾏﾝﾄﾞ引数の準備
                #region
                if (partlist == null)
                {
                    // A null list returns null without contacting the host.
                    return null;
                }

                // One query line per non-null part, so Length + 5 slots leave room for the mode
                // line and the closing line.
                string[] cmd = new string[partlist.Length + 5];
                int num = 0;

                cmd[num++] = ";JVGPI2";
                for (int i = 0; i < partlist.Length; i++)
                {
                    if (partlist[i] != null)
                    {
                        cmd[num++] = string.Format(CultureInfo.InvariantCulture, ".KIND 0 .ID {0} :", partlist[i].id);
                    }
                }
                cmd[num++] = ";@GO;@JVEND";
                #endregion
                
                sxcom.exec(cmd, true, false);

                // The reply lists info only for the parts sent, in the order sent. The loop below
                // lines it up with the caller's array.
                SxInfPart[] infpartlist = sxcom.getInfPartList();
                SxInfPart[] infpartlist2 = new SxInfPart[partlist.Length];//partlist分の配列を用意

                //取得情報配置
                #region
                int num2 = 0;
                // Each non-null input is paired with the next reply entry when isOwner confirms
                // the match. Nulls and unmatched inputs stay null. Example: inputs {A, null, B}
                // with replies {infoA, infoB} give {infoA, null, infoB}. A null reply returns an
                // array of nulls, not null.
                for (int i = 0; i < partlist.Length && infpartlist != null; i++)
                {
                    if (partlist[i] != null && infpartlist[num2].isOwner(partlist[i]))
                    {
                        infpartlist2[i] = infpartlist[num2];
                        num2++;
                        // Stopping once every reply entry is used keeps num2 inside the reply
                        // array.
                        if (num2 >= infpartlist.Length) break;
                    }
                }
                #endregion

                // The result always has the length of partlist.
                return infpartlist2;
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
        /// 補足情報を取得します。<br>    
        /// 補足情報を取得する場合、    
        /// このメソッドを使うことにより、通信回数が減少するので、    
        /// パフォーマンスが向上します。    
        /// </summary>    
        /// <param name="partlist">補足情報を取得したい部品一覧。nullを指定すれば、    
        /// そのnullは無視し、nullだらけの配列ならばnullを返す。</param>    
        /// <returns>補足情報の配列。    
        /// 送った配列に対して、対応した順番で情報が入っています。    
        /// 存在しない場合はその箇所がnullになっています。<br>    
        /// partlistに無に等しい指定をすれば、nullを返す。<br>    
        /// また、partlist内に部品以外を指定すればnullを返す。    
        /// </returns>    
        public static string[] getInfExList(SxEntPart[] partlist)
        {
            // Reads the text of many parts in one exchange and lines the results up with the
            // input.
            try
            {
                SxCom sxcom = SxSys.getSxCom();

                //ｺﾏﾝﾄﾞ引数の準備
                #region

                if (partlist == null) { return null; }

                // The array gets one @WINID line per non-null part, plus the mode line and the
                // closing line.
                string[] cmd = new string[partlist.Length + 10];
                int num = 0;

                cmd[num++] = ";JVPIX3;PGET";
                for (int i = 0; i < partlist.Length; i++)
                {
                    if (partlist[i] != null)
                    {
                        cmd[num++] = string.Format(CultureInfo.InvariantCulture, "@WINID ID {0} IDEND", partlist[i].id);
                    }
                }
                cmd[num++] = ";@GO;@JVEND";
                #endregion
                
                sxcom.exec(cmd, true, false);

                // Three parallel readings come back. The ints give how many strings belong to each
                // reply part, the strings are the Base64 text, and the parts show which input each
                // block belongs to.
                int[] result = sxcom.getIntList();
                int num2 = 0;
                string[] infpartstring = new string[partlist.Length];

                string[] comment = sxcom.getStringList();
                SxEntPart[] tmp = sxcom.getEntPartList();

                //取得情報配置
                #region
                num = 0;
                // Inputs are matched in order with isEqual against the reply part list.
                // getInfDetailList uses isOwner on the info objects instead.
                for (int i = 0; i < partlist.Length && comment != null; i++)
                {
                    if (partlist[i] != null && tmp[num2].isEqual(partlist[i]))
                    {
                        infpartstring[i] = comment[num++];
                        // A count of 2 means the part's text spans two strings, which are joined
                        // before decoding. Example: counts {1, 2} with strings {s0, s1, s2} give
                        // s0 for the first part and s1 followed by s2 for the second.
                        if (result[num2] == 2)
                        {
                            infpartstring[i] += comment[num++];
                        }
                        infpartstring[i] = SxSys.Base64StringToString(infpartstring[i]);
                        num2++;
                        // The walk stops when either the counts or the strings run out, so
                        // trailing inputs keep null.
                        if (num2 >= result.Length || num >= comment.Length) break;
                    }
                }
                #endregion

                return infpartstring;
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
        /// このアセンブリまたは部品の材質情報を取得します。    
        /// </summary>    
        /// <returns>材質情報を配列で返します。    
        /// 対象の要素全てに材質情報が存在しない場合はnullを返します。<br>   
        /// 一部図面要素に材質情報が存在しない場合は、nullの要素を含んだ配列を返します。</returns>    
        public SxInfMaterial[] getInfMaterialList()
        {
            // Reads the material data of this part and its members.
            try
            {
                SxCom sxcom = SxSys.getSxCom();
                string[] cmd = new string[2];

                cmd[0] = string.Format(CultureInfo.InvariantCulture, ";JVUENT .KIND 0 .ENTID {0} :", this.id);
                cmd[1] = ";@JVEND";

                sxcom.exec(cmd);

                return sxcom.getInfMaterialList();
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
        /// 部品名称、部品コメント、参照部品ファイルを設定します。    
        /// </summary>    
        /// <param name="parmlist">   
        /// 部品名称と部品コメントの情報が詰まった配列SxParmPartNameを指定します。部品名称はnullを指定すると、<br>  SigmaXEL上で設定されている名称は変化しない。<br>   
        /// <br>   
        /// 部品名称0～19文字まで。文字数を超えた場合は   
        /// 可能な限り認められる範囲で全角文字として認められる。<br>  
        /// 40Byte以内、使用できない文字は、「/\<>,!"$'~|`;:*?」。<br>   
        ///  SX的に英数カナ40文字、漢字20文字。    
        ///  部品コメントは0 ～40文字まで。文字数を超えた場合は   
        /// 可能な限り認められる範囲で全角文字として認められる。<br>  
        ///  48Byte以内。 SX的に英数カナ80文字、漢字40文字。    
        ///  同様に1.5V以上からファイル名はnullを指定すると、  
        ///   SigmaXEL上で設定されている名称は変化しない。    
        ///  </param>    
        /// <param name="change_all">全インスタンスを変更するかどうか。trueの場合は、    
        /// 全インスタンスを変更。falseの場合は、選択したインスタンスのみを変更。<br>    
        /// この値は、オブジェクトがインスタンスの場合のみ有効。</param>    
        public static void setName(SxParmPartName[] parmlist, bool change_all)
        {
            // Renames many parts in one script. Each entry follows the instance setName rules,
            // with the comment default taken from the part instead of the empty string.
            try
            {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer)
                {
                    throw SxException.createException(SxEx.CANT_USE_IN_SXVIEW);
                }
                //1引数のnull、2引数の配列の長さ違い対応
                #region
                if (parmlist == null) { return; }

                // Twenty lines are reserved per entry, plus one for the terminator. An entry uses
                // at most thirteen lines.
                string[] cmd = new string[parmlist.Length * 20 + 1];
                string name = null;
                string comment = null;
                string filename = null;

                SxInfPart part = null;

                int cnt = 0;

                int num2 = 0;

                SxEntPart[] geol = new SxEntPart[parmlist.Length];

                SxParmPartName[] neccalist = new SxParmPartName[parmlist.Length];

                // Null entries are compacted. geol and neccalist hold the non-null entries at the
                // front, num2 counts them, and the trailing slots stay null.
                for (int i = 0; i < parmlist.Length; i++)
                {
                    if (parmlist[i] != null)
                    {
                        geol[num2] = parmlist[i].part;
                        neccalist[num2] = parmlist[i];
                        num2++;
                    }
                }
                // When every entry is null the method returns without any host call.
                if (num2 == 0) { return; }
                #endregion

                // getInfDetailList gets geol including its trailing nulls, so its result lines up
                // with neccalist index by index.
                SxInfPart[] infolist = getInfDetailList(geol);     // 部品情報を部品の数だけ取得

                if (infolist == null)
                {
                    throw SxException.createException(SxEx.GETINF_PART);
                }

                for (int i = 0; i < num2; i++)
                {
                    // An entry whose info came back null is skipped instead of failing the batch.
                    if (infolist[i] != null)
                    {

                        // SigmaXELページ名称変更処理
                        cmd[cnt++] = string.Format(CultureInfo.InvariantCulture, ";TD4MOD;PTINF;PTNAM;PARTS;@IOFF ;ALLLEV");
                        cmd[cnt++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0} IDEND", neccalist[i].part.Id);
                        cmd[cnt++] = "@GO";
                        cmd[cnt++] = string.Format(CultureInfo.InvariantCulture, ".SHORI /0/"); // 部品環境でそのまま実行
                        if (change_all)
                        {
                            cmd[cnt++] = string.Format(CultureInfo.InvariantCulture, ".CHECKMODE /1/"); // 全インスタンス
                        }
                        else
                        {
                            cmd[cnt++] = string.Format(CultureInfo.InvariantCulture, ".CHECKMODE /0/"); // 選択物体のみ
                        }
                        cmd[cnt++] = ".COUNT /1/"; // 現在件数

                        part = infolist[i];

                        // 入力チェック

                        name = neccalist[i].name;
                        // The name, comment and file name come from the compacted entry.
                        comment = neccalist[i].comment;
                        filename = neccalist[i].filename;
                        //部品名称がnullの場合はオブジェクトに元々セットされている値を使う
                        string sx_name = name;
                        //pname   部品名称
                        if (sx_name == null || sx_name == "")
                        {
                            sx_name = part.name;
                        }
                        // A null comment keeps the part's current comment. The instance setName
                        // sends an empty comment for null instead.
                        if (comment == null)
                        {
                            comment = part.comment;
                        }
                        // The file name rules match the instance setName: null keeps the current
                        // referenced name, empty reuses the new part name, and any other value
                        // must fit 40 bytes and pass _checkFilename.
                        if (part.is_external)
                        {
                            if (filename == null)
                            {
                                filename = part.ref_model_name;
                            }
                            else
                            {
                                if (filename == "")
                                {
                                    filename = sx_name;
                                }
                                if (SxSys.byteLeng(filename) > 40)
                                {
                                    throw SxException.createException(SxEx.EXCESSIVE_STRING);
                                }
                                if (!SxEntPart._checkFilename(filename))
                                {
                                    throw SxException.createException(SxEx.PASSING_ERR);
                                }
                               
                            }
                        }
                        // Validation runs after this entry's first six lines are already in cmd. A
                        // failure throws before exec, so nothing from the whole batch is sent.
                        if (SxSys.byteLeng(sx_name) > 40)
                        {
                            throw SxException.createException(SxEx.EXCESSIVE_STRING);
                        }
                        if (sx_name.Replace(" ", "").Replace("　", "") == "")
                        {
                            throw SxException.createException(SxEx.PASSING_ERR);
                        }
                        if (SxSys.byteLeng(comment) > 48)
                        {
                            throw SxException.createException(SxEx.EXCESSIVE_STRING);
                        }

                        // The remaining fields follow the same order and escaping as the instance
                        // setName.
                        cmd[cnt++] = string.Format(CultureInfo.InvariantCulture, ".OLDPNAME /{0}/", part.name.Replace("/", "//"));
                        if (part.is_external)
                        {
                            cmd[cnt++] = string.Format(CultureInfo.InvariantCulture, ".OLDMNAME /{0}/", part.ref_model_name.Replace("/", "//"));
                        }
                        else
                        {
                            cmd[cnt++] = ".OLDMNAME / /";
                        }
                        cmd[cnt++] = string.Format(CultureInfo.InvariantCulture, ".NEWPNAME /{0}/", sx_name.Replace("/", "//"));
                        string s_comment = comment;
                        if (s_comment == null)
                        {
                            s_comment = "";
                        }
                        s_comment = s_comment.Replace("/", "//");
                        // The 40-byte split and the handling of a cut inside a slash pair match
                        // the instance setName.
                        if (SxSys.byteLeng(s_comment) <= 40)
                        {
                            cmd[cnt++] = string.Format(CultureInfo.InvariantCulture, ".NEWCMNTx /{0}/", s_comment);
                        }
                        else
                        {
                            bool flg = false;
                            string[] divstr = SxEntPart.divideString(s_comment);
                            // As in the instance method, an odd number of slashes at the end of
                            // the first part moves one slash to the start of the second.
                            if (divstr[0].EndsWith("/"))
                            {
                                int num3 = divstr[0].Length - divstr[0].Replace("/", "").Length;
                                if (1 == num3 % 2)
                                {
                                    flg = true;
                                }
                            }
                            if (flg)
                            {
                                cmd[cnt++] = string.Format(CultureInfo.InvariantCulture, ".NEWCMNT1 /{0}/", divstr[0].Substring(0, divstr[0].Length - 1));
                                cmd[cnt++] = string.Format(CultureInfo.InvariantCulture, ".NEWCMNT2 /{0}/", ("/" + divstr[1]));
                            }
                            else
                            {
                                cmd[cnt++] = string.Format(CultureInfo.InvariantCulture, ".NEWCMNTx /{0}/", s_comment);
                            }
                        }
                        if (part.is_external)
                        {
                            cmd[cnt++] = string.Format(CultureInfo.InvariantCulture, ".NEWMNAME /{0}/", filename.Replace("/", "//"));
                        }
                        else
                        {
                            cmd[cnt++] = ".NEWMNAME / /";
                        }
                        if (change_all)
                        {
                            cmd[cnt++] = ".SHORI /0/";
                        }
                    }
                }

                // 実行
                cmd[cnt++] = ";GXDMY;@JVEND";

                SxCom sxcom = SxSys.getSxCom();
                // All entries go in one script, closed by a single terminator line.
                sxcom.exec(cmd, true);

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
        /// Splits text at roughly 40 bytes. setName and setInfMaterial use it for fields too long
        /// for one line.
        /// </summary>
        internal static string[] divideString(string str)
        {
            int num = 0;
            string s1 = string.Empty;
            string s2 = string.Empty;

            string[] reslut = new string[2];
            string param = str;
            // Characters go to the first part while the running byte count before them is below
            // 40, and to the second part afterwards. Example: 45 single-byte characters split into
            // 40 and 5.
            for (int i = 0; i < param.Length; i++)
            {
                char c = param[i];
                // The test comes before the character's bytes are added. A character that starts
                // at byte 39 and counts as two bytes in SxSys.byteLeng therefore stays in the
                // first part, which then holds 41 bytes. The second part has no length limit.
                if (num < 40)
                {
                    s1 += c.ToString();
                }
                else
                {
                    s2 += c.ToString();
                }
                num += SxSys.byteLeng(c.ToString());
            }
            reslut[0] = s1;
            reslut[1] = s2;
            return reslut;
        }
        /// <summary>    
        /// 部品を移動します。<br>    
        /// この関数は部品専用です。    
        /// 配置状態の変更は、1、5ページで操作部品を設定した場合に、<br>    
        /// 操作部品が移動して見える仕組みで行われます。<br>    
        /// 部品の移動は、部品に対する属性として存在します。<br>    
        /// 部品状態保持関数で部品を分解してしまうと、属性は消失します。<br>    
        /// あくまでも、ページ上での表示の設定となり、    
        /// 部品サイズ、部品原点の属性は変わりません。 <br>    
        /// 静的メソッドです。    
        /// </summary>    
        /// <param name="parmlist">部品の座標値移動情報が詰まった配列SxParmPartCoord。<br>    
        /// parmlist配列内の情報のうち、一つでも座標系行列エラーなどで不正値の場合は、<br>    
        /// 正常な座標系移動は行われません。<br>    
        /// また、指定する最大数はないですが、現状における推奨最大数は100とします。<br>    
        /// それ以上変更する場合は、パフォーマンスを落とさないようにする為に、<br>    
        /// C++.NETの作成を推奨します。</param>    
        public static void setCoord(SxParmPartCoord[] parmlist)
        {
            // Moves many parts in one JVSMT3 script. Each valid entry gets the same field layout
            // as the instance setCoord.
            try
            {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer)
                {
                    throw SxException.createException(SxEx.CANT_USE_IN_SXVIEW);
                }
                bool err = false;
                // A null list returns without a host call.
                if (parmlist == null) { return; }
                // Twelve lines per entry cover the pick, three origin lines, KIND, six vector
                // lines and the colon, and two more cover the mode line and the terminator.
                string[] cmd = new string[parmlist.Length * 12 + 2];

                int num = 0, num_cmd = 0;
                SxParmPartCoord tmp = null;
                // These two vectors are declared once, outside the loop, and are replaced only
                // when an entry has both vectors. An entry without vectors sends the values of the
                // last entry that had them, or those of the default-constructed SxVec for the
                // first.
                SxVec xvec_tmp = new SxVec();
                SxVec zvec_tmp = new SxVec();
                cmd[num_cmd++] = ";JVSMT3";
                for (int i = 0; i < parmlist.Length; i++)
                {
                    num = 0;
                    tmp = parmlist[i];
                    // Null entries and entries without a part are skipped entirely.
                    if (tmp != null && tmp.part != null)
                    {
                        if (tmp.xvec != null && tmp.zvec != null)
                        {
                            xvec_tmp = new SxVec(tmp.xvec);
                            zvec_tmp = new SxVec(tmp.zvec);
                            xvec_tmp.normalize();
                            zvec_tmp.normalize();
                            // An entry whose vectors are not perpendicular within 1e-8 is skipped,
                            // but the other entries are still sent. NOT_ROTATION_MAT is thrown
                            // only after exec, so the valid entries are applied even though the
                            // call ends with an error.
                            if (Math.Abs(SxVec.dot(xvec_tmp, zvec_tmp)) > 1e-08)
                            {
                                err = true;
                                continue;
                            }
                            num = 2;
                        }
                        if (tmp.org != null)
                        {
                            num++;
                        }

                        // Each entry is picked by its part's Id, and the origin lines follow only
                        // when org is given.
                        cmd[num_cmd++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0} IDEND", tmp.part.Id);
                        if (tmp.org != null)
                        {
                            cmd[num_cmd++] = string.Format(CultureInfo.InvariantCulture, ".ORGX {0:F8}", tmp.org.x);
                            cmd[num_cmd++] = string.Format(CultureInfo.InvariantCulture, ".ORGY {0:F8}", tmp.org.y);
                            cmd[num_cmd++] = string.Format(CultureInfo.InvariantCulture, ".ORGZ {0:F8}", tmp.org.z);
                        }
                        // KIND follows the same 0 to 3 scheme as the instance setCoord, computed
                        // per entry.
                        cmd[num_cmd++] = string.Format(CultureInfo.InvariantCulture, ".KIND {0}", num);
                        cmd[num_cmd++] = string.Format(CultureInfo.InvariantCulture, ".ZVECX {0:F16}", zvec_tmp.x);
                        cmd[num_cmd++] = string.Format(CultureInfo.InvariantCulture, ".ZVECY {0:F16}", zvec_tmp.y);
                        cmd[num_cmd++] = string.Format(CultureInfo.InvariantCulture, ".ZVECZ {0:F16}", zvec_tmp.z);
                        cmd[num_cmd++] = string.Format(CultureInfo.InvariantCulture, ".XVECX {0:F16}", xvec_tmp.x);
                        cmd[num_cmd++] = string.Format(CultureInfo.InvariantCulture, ".XVECY {0:F16}", xvec_tmp.y);
                        cmd[num_cmd++] = string.Format(CultureInfo.InvariantCulture, ".XVECZ {0:F16}", xvec_tmp.z);
                        cmd[num_cmd++] = ":";
                    }
                }
                cmd[num_cmd++] = ";@JVEND";

                SxSys.getSxCom().exec(cmd, true);
                // err records whether any entry was skipped for its vectors.
                if (err)
                {
                    throw SxException.createException(SxEx.NOT_ROTATION_MAT);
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
        /// 部品要素に任意の情報を設定します。    
        /// </summary>    
        /// <param name="parmlist">任意の情報の設定を指定する情報SxParmPartInfExの配列。<br>    
        /// 設定できる任意の情報量は、だいたい720文字程度です。<br>  
        /// 保存時にベース64エンコードするので、データ量は<br>
        /// 3倍弱のデータに変換されます。<br> 
        /// .NET 1.1、Visual C#2003 では日本語(全角)を入力できません。</param>    
        public static void setInfEx(SxParmPartInfEx[] parmlist)
        {
            // Sets text on many parts in one script, chunked like the instance setInfEx.
            try
            {
                if (parmlist == null)
                {
                    return;
                }

                // The Base64 text of each entry is split on newline and NUL characters before
                // chunking.
                char[] c = { '\n','\0' };
                System.Collections.Generic.List<System.Collections.Generic.List<string>> cmdlistEx = new System.Collections.Generic.List<System.Collections.Generic.List<string>>();
                System.Collections.Generic.List<string> cmdlist = null;

                int i2 = 0;
                // cmdlistEx keeps one slot per input index, null for skipped entries, so the
                // second loop can look up the chunk lines with the same i.
                for (int i = 0; i < parmlist.Length; i++)
                {
                    if (parmlist[i] == null)
                    {
                        cmdlistEx.Add(null);
                        continue;
                    }

                    if (parmlist[i].part == null || parmlist[i].info == null)
                    {
                        cmdlistEx.Add(null);
                        continue;
                    }

                    // Entries with a null part or null info get a null slot and are left out of
                    // the script.
                    cmdlist = new System.Collections.Generic.List<string>();

                    // The encoding, the 32-character chunking and the marker rules match the
                    // instance setInfEx, with i2 playing the role of num_infox for each entry.
                    string info = SxSys.StringToBase64String(parmlist[i].info);

                    string[] infox = info.Split(c);

                    i2 = 0;

                    foreach (string s in infox)
                    {
                        int ms_len = s.Length;

                        int s_bpos;
                        int s_epos;
                        string buf = null;
                        string short_str = null;

                        if (i2 == 0) { short_str = " "; }
                        else { short_str = "NEWLINE"; }


                        for (int j = 0; j < ms_len / 32 + 1; j++)
                        {
                            s_bpos = j * 32;
                            if (ms_len < (j + 1) * 32)
                            {
                                s_epos = ms_len % 32;
                            }
                            else
                            {
                                s_epos = 32;
                            }
                            if (s_epos == 0)
                            {
                                if (j > 0)
                                {
                                    continue;
                                }
                                buf = "";
                            }
                            else
                            {
                                buf = s.Substring(s_bpos, s_epos);
                            }

                            cmdlist.Add(string.Format(CultureInfo.InvariantCulture, "/{0}/", short_str));
                            cmdlist.Add(string.Format(CultureInfo.InvariantCulture, "/ {0} /", buf.Replace("/", "//")));

                            short_str = " ";
                        }

                        i2++;
                    }

                    cmdlistEx.Add(cmdlist);
                }

                int num_cmdlistEx = 0;
                for (int i = 0; i < cmdlistEx.Count; i++)
                {
                    if (cmdlistEx[i] != null)
                    {
                        num_cmdlistEx += cmdlistEx[i].Count;
                    }
                }

               // The array size is all chunk lines, plus two per entry for the @WINID and ;@GO
               // lines, plus the mode line and the closing line.
               string[] cmd = new string[num_cmdlistEx + parmlist.Length * 2 + 2];
                int cmd_no = 0;

                SxCom sxcom = SxSys.getSxCom();

                cmd_no = 0;
                cmd[cmd_no++] = ";JVPIX3;PSET";
                for (int i = 0; i < parmlist.Length; i++)
                {
                    if (parmlist[i] != null && parmlist[i].part != null && parmlist[i].info != null)
                    {
                        // The filter here repeats the one in the first loop, so every block
                        // written has a non-null cmdlistEx slot.
                        cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, "@WINID ID {0} IDEND", parmlist[i].part.Id);

                        cmdlist = cmdlistEx[i];
                        for (int j = 0; j < cmdlist.Count; j++)
                        {
                            cmd[cmd_no++] = cmdlist[j];
                        }
                        // Each part's block ends with its own ;@GO, and the script closes with
                        // ;@GO;@JVEND.
                        cmd[cmd_no++] = ";@GO";
                    }
                }

                // The three-argument exec below is called with true and false.
                cmd[cmd_no++] = ";@GO;@JVEND";

                sxcom.exec(cmd, true, false);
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
        /// 部品要素に設定された任意の情報を削除します。    
        /// </summary>    
        /// <param name="partlist">部品情報。nullでは処理されない。残りの有効な部品は処理される<br>    
        /// 指定する最大数はないですが、現状における推奨最大数は100とします。<br>    
        /// それ以上変更する場合は、パフォーマンスを落とさないようにする為に、<br>    
        /// C++.NETの作成を推奨します。</param>    
        public static void deleteInfEx(SxEntPart[] partlist)
        {

            // Removes the text from many parts in one script.
            try
            {

                if (partlist == null) { return; }

                SxCom sxcom = SxSys.getSxCom();

                // One @WINID line per non-null part, plus the mode line and the closing line.
                string[] cmd = new string[partlist.Length + 2];
                int cmd_no = 0;

                cmd[cmd_no++] = ";JVPIX3;PDEL";
                for (int i = 0; i < partlist.Length; i++)
                {
                    if (partlist[i] != null)
                    {
                        cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, "@WINID ID {0} IDEND", partlist[i].Id);
                    }
                }
                cmd[cmd_no++] = ";@GO;@JVEND";

                sxcom.exec(cmd, false, false);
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
        /// 指定された部品間干渉チェックを行います。    
        /// </summary>    
        /// <param name="partlist">干渉チェックを行う部品IDが詰まった配列。<br>    
        /// もし配列内にnullが含まれていた場合は、その配列要素を無視し、チェックを行う。<br>    
        /// 指定方法は、ID=１{1,2}、ID=２{2,3}、ID=３{1,3}となる。<br>    
        /// アセンブリ同士で干渉した場合は、構成している部品全てが干渉した物体として<br>    
        /// 含まれてしまうので気を付けて下さい。</param>    
        /// <param name="tol">0以上の時：干渉チェックの対象となる図形の直線部、円弧部の隙間幅の判定値。<br>    
        /// 0の時：干渉チェックの干渉判定値。接触時も干渉とみなす。<br>    
        /// 0以下の時：|tol|以下の干渉は、穴埋め部品を見なして計算から除く。<br>    
        /// tol=-0.5という値を指定すると、半径0.5mmの穴埋め用部品と見なし干渉計算は行われない。</param>    
        /// <param name="cg">trueの場合重心を算出する。</param>    
        /// <returns>dcから取得した干渉図形として構成されている部品IDが詰まった配列を返す。<br>    
        /// 干渉が存在しない場合は、nullを返す。</returns>    
        public static SxEntSeg[] checkCollisions(SxEntPart[] partlist, double tol, bool cg)
        {
            // Checks interference between parts and returns the interfering items as segments.
            try
            {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer)
                {
                    throw SxException.createException(SxEx.CANT_USE_IN_SXVIEW);
                }
                SxCom sxcom = SxSys.getSxCom();
                // partlist is dereferenced before any check, so a null list ends in a
                // NullReferenceException, which the general catch logs.
                string[] cmd = new string[partlist.Length + 10];
                SxEntPart[] checkpartlistEx = null;

                int num = 0;

                int lmtnum = 0;//0以上で干渉限界数を指定。
                // A tol of zero or less selects the CLSCHK path and sends its magnitude. A
                // positive tol goes through CLRCHK as .CLRTOL. Both paths turn QUICHK off and send
                // .LMTNUM 0.
                if (tol <= 0)
                {

                    cmd[num++] = ";DCLASH;CLSCHK;PRTCHK";
                    cmd[num++] = ";@IOFF QUICHK";
                    // The negated value is sent with seven decimals. Example: tol -0.5 becomes
                    // .CLRTLN 0.5000000.
                    cmd[num++] = string.Format(CultureInfo.InvariantCulture, ".CLRTLN {0:F7}", -tol);
                    cmd[num++] = string.Format(CultureInfo.InvariantCulture, ".LMTNUM {0}", lmtnum);
                }
                else
                {
                    cmd[num++] = ";DCLASH;CLRCHK;PRTCHK";
                    cmd[num++] = ";@IOFF QUICHK";
                    cmd[num++] = string.Format(CultureInfo.InvariantCulture, ".CLRTOL {0:F7}", tol);
                    cmd[num++] = string.Format(CultureInfo.InvariantCulture, ".LMTNUM {0}", lmtnum);
                }

                // SxEnt.getEntPartList filters the input. A null result returns null without
                // running the prepared mode lines.
                checkpartlistEx = SxEnt.getEntPartList(partlist);
                if (checkpartlistEx == null) { return null; }

                // The ids are batched as in create with an entity list: the first opens the @WINID
                // line, and every fifth index starts a new line.
                cmd[num++] = string.Format(CultureInfo.InvariantCulture, ";@WINID ID {0}",checkpartlistEx[0].id);
                for (int j = 1; j < checkpartlistEx.Length; j++)
                {
                    if (j % 5 == 0)
                    {
                        num++;
                        cmd[num] = "";
                    }
                    cmd[num] += string.Format(CultureInfo.InvariantCulture, "{0} ", checkpartlistEx[j].id);
                }
                num++;
                
                cmd[num++] = " IDEND";
                cmd[num++] = ";@GO";
                cmd[num++] = ";@JVEND";

                sxcom.exec(cmd,true);

                // The interfering items come back from getEntFCList as an SxEntSeg array.
                return sxcom.getEntFCList();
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
        /// 指定された部品間で干渉チェックを行い詳細情報を取得します。
        /// </summary>    
        /// <param name="partlist">干渉チェックを行う部品IDが詰まった配列。<br>    
        /// もし配列内にnullが含まれていた場合は、その配列要素を無視し、チェックを行う。<br>    
        /// 指定方法は、ID=１{1,2}、ID=２{2,3}、ID=３{1,3}となる。<br>    
        /// アセンブリ同士で干渉した場合は、構成している部品全てが干渉した物体として<br>    
        /// 含まれてしまうので気を付けて下さい。</param>    
        /// <param name="tol">0以上の時：干渉チェックの対象となる図形の直線部、円弧部の隙間幅の判定値。<br>    
        /// 0の時：干渉チェックの干渉判定値。接触時も干渉とみなす。<br>    
        /// 0以下の時：|tol|以下の干渉は、穴埋め部品を見なして計算から除く。<br>    
        /// tol=-0.5という値を指定すると、半径0.5mmの穴埋め用部品と見なし干渉計算は行われない。</param>    
        /// <param name="cg">trueの場合重心を算出する。</param>    
        public static SxInfCollision[] checkCollisions2(SxEntPart[] partlist, double tol, bool cg)
        {
            // Runs the interference check and turns the resulting segments into detailed collision
            // records.
            try
            {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer)
                {
                    throw SxException.createException(SxEx.CANT_USE_IN_SXVIEW);
                }

                SxInfCollision[] infcol = null;
                SxCom sxcom = SxSys.getSxCom();
                string[] cmd = new string[partlist.Length + 20];
                SxEntPart[] checkpartlist = null;

    
                int num = 0;

                int lmtnum = 0;

                // Unlike checkCollisions, QUICHK is switched on, and the path for a tol of zero or
                // less sends no tolerance line, only .LMTNUM 0.
                if (tol <= 0)
                {

                    cmd[num++] = ";DCLASH;CLSCHK;PRTCHK";
                    cmd[num++] = ";@ION QUICHK";
                    cmd[num++] = string.Format(CultureInfo.InvariantCulture, ".LMTNUM {0}", lmtnum);
                }
                else
                {

                    cmd[num++] = ";DCLASH;CLRCHK;PRTCHK";
                    cmd[num++] = ";@ION QUICHK";
                    cmd[num++] = string.Format(CultureInfo.InvariantCulture, ".CLRTOL {0:F7}", tol);
                    cmd[num++] = string.Format(CultureInfo.InvariantCulture, ".LMTNUM {0}", lmtnum);
                }

                // As in checkCollisions, a null filtered list returns null before exec.
                checkpartlist = SxEnt.getEntPartList(partlist);

                if (checkpartlist == null) { return null; }

                cmd[num++] = string.Format(CultureInfo.InvariantCulture, ";@WINID ID {0}", checkpartlist[0].id);


                for (int j = 1; j < checkpartlist.Length; j++)
                {
                    if (j % 5 == 0)
                    {
                        num++;
                        cmd[num] = "";
                    }
                    cmd[num] += string.Format(CultureInfo.InvariantCulture, "{0} ", checkpartlist[j].id);
                }
                num++;
                cmd[num++] = " IDEND";
                cmd[num++] = ";@GO";
                cmd[num++] = ";@JVEND";

                sxcom.exec(cmd,true);

                // A null segment list leaves infcol null. Otherwise SxEnt.getCollisions builds the
                // records from the segments.
                SxEntSeg[] fc = sxcom.getEntFCList();
                if (fc != null)
                {
                    infcol = SxEnt.getCollisions(fc);
                }

                return infcol;
            }
            catch (SxException e)
            {
                SxException.writeLog(e);
                throw e;
            }
            catch (System.NullReferenceException)
            {
                // A NullReferenceException, such as the one from a null partlist, is reported as
                // PASSING_ERR without logging.
                throw SxException.createException(SxEx.PASSING_ERR);
            }
            catch (System.Exception e)
            {
                SxException.writeLog(e);
                throw e;
            }
        }

        /// <summary>    
        /// SigmaXEL部品サイズ間干渉チェックを行います。部品の移動情報を設定してからの干渉チェックも可能です。<br>    
        /// 衝突判定対象オブジェクトの部品間で干渉图形を含む物体がない場合は0を返します。    
        /// </summary>    
        /// <param name="collisionlist">干渉対象部品の配列。</param>    
        /// <param name="movelist">移動する部品情報を格納した配列。不要な場合はnull。</param>    
        /// <param name="update">部品情報で指定した移動を実際にSigmaXEL上で適用させるかどうか。trueで適用させる。</param>    
        /// <returns>一度もひっかからなかった場合は、nullを返す。</returns>    
        public static SxInfCollision2 checkCollisions(SxOptCollision[] collisionlist, SxOptMove[] movelist, bool update)
        {
            // Optionally moves entities and then checks interference between pairs of part lists.
            // It uses two command blocks in one script: JVMOV3 for the moves and JVCLS2 for the
            // pairs.
            try
            {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer)
                {
                    throw SxException.createException(SxEx.CANT_USE_IN_SXVIEW);
                }
                SxCom sxcom = SxSys.getSxCom();

                // A null pair list is rejected with PASSING_ERR before anything is counted.
                if (collisionlist == null)
                {
                    throw SxException.createException(SxEx.PASSING_ERR);
                }

                int num = 0;

                SxEnt[] grouplist = null;
                SxEnt[] notglist = null;


                // The first pass only counts lines to size the array. Each usable move adds six
                // fixed lines and one line per five ids, plus one, for each id list. Two more
                // lines cover the mode line and the closing @GO of the move block.
                if (movelist != null)
                {
                    for (int i = 0; i < movelist.Length; i++)
                    {
                        if (movelist[i] != null && movelist[i].entlist != null)
                        {
                            num += 6;
                            grouplist = SxEnt.getEntGrpList(movelist[i].entlist);
                            notglist = SxEnt.getNotGrpList(movelist[i].entlist);

                            if (grouplist != null)
                            {
                                num += (grouplist.Length / 5 + 1);
                            }
                            if (notglist != null)
                            {
                                num += (notglist.Length / 5 + 1);
                            }
                        }
                    }
                    num += 2;
                }

                // Each complete pair adds partlist1's id count divided by five plus three, and
                // partlist2's id count divided by five plus two.
                for (int i = 0; i < collisionlist.Length; i++)
                {
                    if (collisionlist[i] != null && collisionlist[i].partlist1 != null && collisionlist[i].partlist2 != null)
                    {

                        notglist = SxEnt.getNotGrpList(collisionlist[i].partlist1);
                        num += (notglist.Length / 5) + 3;
                        notglist = SxEnt.getNotGrpList(collisionlist[i].partlist2);
                        num += (notglist.Length / 5) + 2;
                    }
                }

                // A count of zero means no usable move or pair, and PASSING_ERR is thrown.
                if (num == 0)
                {
                    throw SxException.createException(SxEx.PASSING_ERR);
                }
                // Three more slots cover the ;JVCLS2 line, the final @GO and the terminator.
                num += 3;

                string[] as_cmd = new string[num];
                int cmd_no = 0;

                if (movelist != null)
                {
                    SxOptMove tmp = null;
                    SxMatrix3 zx = null;

                    // update true sends ;JVMOV3 1 0; update false sends ;JVMOV3 0 1.
                    if (update)
                    {
                        as_cmd[cmd_no++] = ";JVMOV3 1 0";
                    }
                    else
                    {
                        as_cmd[cmd_no++] = ";JVMOV3 0 1";
                    }

                    for (int i = 0; i < movelist.Length; i++)
                    {
                        tmp = movelist[i];
                        if (tmp != null && tmp.entlist != null)
                        {
                            grouplist = SxEnt.getGrpList(tmp.entlist);
                            notglist = SxEnt.getNotGrpList(tmp.entlist);

                            if (grouplist != null || notglist != null)
                            {
                                // Each move's z and x vectors must form a rotation. One failing
                                // entry aborts the whole call before exec.
                                zx = new SxMatrix3(tmp.zvec, tmp.xvec);

                                if (!zx.isRotation())
                                {
                                    throw SxException.createException(SxEx.NOT_ROTATION_MAT);
                                }

                                // The point and vector lines use eight decimals, and the two axis
                                // lines fifteen.
                                as_cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, "{0:F8} {1:F8} {2:F8}", tmp.pnt.x, tmp.pnt.y, tmp.pnt.z);
                                as_cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, "{0:F8} {1:F8} {2:F8}", tmp.vec.x, tmp.vec.y, tmp.vec.z);
                                as_cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, "{0:F15} {1:F15} {2:F15}", tmp.zvec.x, tmp.zvec.y, tmp.zvec.z);
                                as_cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, "{0:F15} {1:F15} {2:F15}", tmp.xvec.x, tmp.xvec.y, tmp.xvec.z);
                                // child_part becomes a 1 or 0 line after the axes.
                                if (tmp.child_part)
                                {
                                    as_cmd[cmd_no++] = "1";
                                }
                                else
                                {
                                    as_cmd[cmd_no++] = "0";
                                }

                                // Ids are written five per line: after each fifth id (j % 5 == 4)
                                // a new line starts, and a trailing empty line is not kept.
                                // Example: seven ids give a line of five and a line of two, and
                                // exactly five ids give a single line.
                                if (grouplist != null)
                                {
                                    as_cmd[cmd_no] = "";
                                    for (int j = 0; j < grouplist.Length; j++)
                                    {
                                        as_cmd[cmd_no] += string.Format(CultureInfo.InvariantCulture, "{0} ", grouplist[j].id);
                                        if (j % 5 == 4)
                                        {
                                            cmd_no++;
                                            as_cmd[cmd_no] = "";
                                        }
                                    }
                                    if (as_cmd[cmd_no] != "")
                                    {
                                        cmd_no++;
                                    }
                                }

                                // The other entity ids follow the same five-per-line rule, and @GO
                                // closes this move.
                                if (notglist != null)
                                {
                                    as_cmd[cmd_no] = "";
                                    for (int j = 0; j < notglist.Length; j++)
                                    {
                                        as_cmd[cmd_no] += string.Format(CultureInfo.InvariantCulture, "{0} ", notglist[j].id);
                                        if (j % 5 == 4)
                                        {
                                            cmd_no++;
                                            as_cmd[cmd_no] = "";
                                        }
                                    }
                                    if (as_cmd[cmd_no] != "")
                                    {
                                        cmd_no++;
                                    }
                                }

                                // One @GO closes each move, and another after the loop closes the
                                // move block.
                                as_cmd[cmd_no++] = "@GO";
                            }
                        }
                    }

                    as_cmd[cmd_no++] = "@GO";
                }
  
                // The interference block starts here, whether or not moves were sent.
                as_cmd[cmd_no++] = ";JVCLS2";

                for (int i = 0; i < collisionlist.Length; i++)
                {
                    if (collisionlist[i] == null || collisionlist[i].partlist1 == null || collisionlist[i].partlist2 == null)
                    {
                        continue;
                    }

                    // Each pair writes a 0 line, the first list's ids, @GO, the second list's ids
                    // and @GO.
                    as_cmd[cmd_no++] = "0";

                    SxEnt[] relist = SxEnt.getNotGrpList(collisionlist[i].partlist1);

                    if (relist != null)
                    {
                        // Only the first entity of each list is tested with is3d. A list whose
                        // first entity is not 3D raises GETINF_PART.
                        if (!relist[0].is3d)
                        {
                            throw SxException.createException(SxEx.GETINF_PART);
                        }
                        as_cmd[cmd_no] = "";
                        for (int j = 0; j < relist.Length; j++)
                        {
                            as_cmd[cmd_no] += string.Format(CultureInfo.InvariantCulture, "{0} ", relist[j].id);
                            if (j % 5 == 4)
                            {
                                cmd_no++;
                                as_cmd[cmd_no] = "";
                            }
                        }
                        if (as_cmd[cmd_no] != "")
                        {
                            cmd_no++;
                        }
                    }
                    as_cmd[cmd_no++] = "@GO";

                    // The second list follows the same layout and check as the first.
                    relist = SxEnt.getNotGrpList(collisionlist[i].partlist2);
                    if (relist != null)
                    {
                        if (!relist[0].is3d)
                        {
                            throw SxException.createException(SxEx.GETINF_PART);
                        }
                        as_cmd[cmd_no] = "";
                        for (int j = 0; j < relist.Length; j++)
                        {
                            as_cmd[cmd_no] += string.Format(CultureInfo.InvariantCulture, "{0} ", relist[j].id);
                            if (j % 5 == 4)
                            {
                                cmd_no++;
                                as_cmd[cmd_no] = "";
                            }
                        }
                        if (as_cmd[cmd_no] != "")
                        {
                            cmd_no++;
                        }
                    }
                    as_cmd[cmd_no++] = "@GO";

                }
                // A final @GO closes the pair block before the terminator.
                as_cmd[cmd_no++] = "@GO";
                as_cmd[cmd_no++] = ";@JVEND";

                sxcom.exec(as_cmd,true,false);

                // The result is read with getInfCollision2 from the same SxCom object.
                return sxcom.getInfCollision2();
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
        /// 指定したファイル名に対して、使用可能なファイルかどうかを判定します。    
        /// </summary>    
        /// <param name="filename">ファイル名文字列。</param>    
        /// <returns>使用可能な場合はtrueを返し、使用できない場合はfalseを返す。</returns>    
        internal static bool _checkFilename(string filename)
        {
            // Tests whether a name can be used as a model file name, used by both setName
            // overloads.
            try
            {
                char[] trimchar = { ' ' };
                char[] errchar = {' ', '/', '\\', '<', '>', ',', '!', '"',      '$'
                , '\'', '~', '|', '`', ';', ':', '*', '?', '\t', '\r', '\n', '　'};

                if (filename == null) { return false; }

                // Trailing half-width spaces are trimmed before the tests. A space left anywhere
                // else still fails, because the space is in errchar. Example: 'abc  ' passes as
                // 'abc', while 'a b' fails.
                string ttrim = filename.TrimEnd(trimchar);

                if (ttrim == "") { return false; }

                // Any listed character fails the name, including slash, backslash, tab, CR, LF and
                // the full-width space.
                if (ttrim.IndexOfAny(errchar) >= 0) { return false; }

                // Dots are removed only for the final test, so '...' fails while 'a.b' passes.
                ttrim = ttrim.Replace(".", "");


                if (ttrim == "") { return false; }
            }
            catch (System.Exception e)
            {
                SxException.writeLog(e);
                throw e;
            }
            return true;
        }

        /// <summary>    
        /// 部品情報の情報を参照するリスト情報の参照先を取得します。<br>
        /// 情報の属性情報は、［ＹＸの最大１０文字までです。    
        /// .NET 1.1、Visual C#2003 では日本語(全角)を入力できません。  
        /// </summary>    
        /// <param name="partlist">情報を取得したいオブジェクトの集まりをSxEntPart配列で指定。</param>    
        /// <param name="attr_name">検索したい情報の文字列を指定。<br>    
        /// nullの要素がある場合、そのnullの要素は無視し、    
        /// attr_nameは全て同じ文字列とみなす。    
        ///全てnullだらけならnullを返す。</param>    
        /// <param name="mode">0で参照図、1で参照インスタンス。</param>    
        /// <returns>リスト情報に対応した返り値をString配列にして返す。<br>    
        /// 対応していない場合は、nullの要素になる。<br>    
        /// 複数文字列にまたがるときの間の文字は半角カッコ。<br>    
        /// 参照できるデータ量を超えると複数文字列にわたって、結合してくれます。</returns>    
        internal static string[] getInfRefInstList(SxEntPart[] partlist, string attr_name, int mode)
        {
            // Reads one named attribute from many parts, either REF or INST, in one exchange.
            try
            {
                if (partlist == null)
                {
                    return null;
                }

                // An attr_name over 20 characters is rejected. A null attr_name throws a
                // NullReferenceException here, which the catch turns into PASSING_ERR.
                if (attr_name.Length > 20)
                {
                    throw SxException.createException(SxEx.PASSING_ERR);
                }

                SxCom sxcom = SxSys.getSxCom();

                string[] cmd = new string[partlist.Length * 2 + 5];
                int cmd_no = 0;

                //属性引数の準備
                #region
                string[] cmd2 = { "REF", "INST" };

                SxSys.clear_str(cmd);

                // mode indexes cmd2, 0 for REF and 1 for INST. Any other value throws an
                // IndexOutOfRangeException, which the general catch logs.
                cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, ";JVPIX3;ATTRGET;{0}", cmd2[mode]);
                for (int i = 0; i < partlist.Length; i++)
                {
                    if (partlist[i] != null)
                    {
                        // Each non-null part gets the Base64-encoded attribute name line followed
                        // by its @WINID pick.
                        cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, "/ {0} /", SxSys.StringToBase64String(attr_name));
                        cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, "@WINID ID {0} IDEND", partlist[i].Id);
                    }
                }
                cmd[cmd_no++] = ";@GO;@JVEND";
                #endregion

                sxcom.exec(cmd,true,false);

                // result[k] gives how many strings belong to the k-th reply part. They are joined
                // in order and decoded. Example: result {2, 1} with strings {a, b, c} gives a
                // followed by b for the first part and c for the second.
                int[] result = sxcom.getIntList();

                int num1 = 0;
                int num2 = 0;

                int num3 = 0;

                string[] attr_tmp = new string[partlist.Length];

                string[] attr_result_tmp = sxcom.getStringList();
                SxEntPart[] tmp = sxcom.getEntPartList();

                int cmd_count = 0;
                //取得情報配置
                #region
                for (; num1 < partlist.Length && attr_result_tmp != null; )
                {
                    // Inputs are matched in order with isEqual against the reply part list.
                    // Unmatched inputs and nulls keep null.
                    if (partlist[num1] != null && tmp[num2].isEqual(partlist[num1]))
                    {
                        for (num3 = 0;
                            num3 < result[num2];
                            num3++)
                        {
                            attr_tmp[num1] += attr_result_tmp[cmd_count++];
                        }

                        //この送られた文字は、Base64でエンコードされているので、デコードしてやる。
                        attr_tmp[num1] = SxSys.Base64StringToString(attr_tmp[num1]);

                        num2++;
                        // The walk stops when the counts or the strings run out.
                        if (num2 >= result.Length ||
                            cmd_count >= attr_result_tmp.Length)
                            break;

                    }
                    num1++;
                }
                #endregion

                // The result has one slot per input.
                return attr_tmp;
            }
            catch (SxException e)
            {
                SxException.writeLog(e);
                throw e;
            }
            catch (System.NullReferenceException)
            {
                throw SxException.createException(SxEx.PASSING_ERR);
            }
            catch (System.Exception e)
            {
                SxException.writeLog(e);
                throw e;
            }
        }

        /// <summary>    
        /// 部品情報の参照属性を取得します。    
        /// </summary>    
        /// <param name="attr_name">取得したい情報の文字列。</param>    
        /// <returns>参照属性の内容。存在しない場合はnull。</returns>    
        public string getInfRef(string attr_name)
        {
            // Wraps this part in a one-element array and returns slot 0 of the REF-mode list call.
            SxEntPart[] tmp = { this };
            return SxEntPart.getInfRefInstList(tmp, attr_name, 0)[0];
        }

        /// <summary>    
        /// 部品インスタンスの参照属性を取得します。    
        /// </summary>    
        /// <param name="attr_name">取得したい情報の文字列。</param>    
        /// <returns>参照属性の内容。存在しない場合はnull。</returns>    
        public string getInfInst(string attr_name)
        {
            // Same as getInfRef, with mode 1 for INST.
            SxEntPart[] tmp = { this };
            return SxEntPart.getInfRefInstList(tmp, attr_name, 1)[0];
        }

        /// <summary>    
        /// 複数の部品情報の参照属性を取得します。    
        /// </summary>    
        /// <param name="partlist">情報を取得したいオブジェクトの集まりをSxEntPart配列で指定。</param>    
        /// <param name="attr_name">取得したい情報の文字列。</param>    
        /// <returns>partlistに対応した参照属性の配列。</returns>    
        public static string[] getInfRefList(SxEntPart[] partlist, string attr_name)
        {
            // REF mode, mode 0.
            return SxEntPart.getInfRefInstList(partlist, attr_name, 0);
        }

        /// <summary>    
        /// 複数の部品インスタンスの参照属性を取得します。    
        /// </summary>    
        /// <param name="partlist">情報を取得したいオブジェクトの集まりをSxEntPart配列で指定。</param>    
        /// <param name="attr_name">取得したい情報の文字列。</param>    
        /// <returns>partlistに対応した参照属性の配列。</returns>    
        public static string[] getInfInstList(SxEntPart[] partlist, string attr_name)
        {
            // INST mode, mode 1.
            return SxEntPart.getInfRefInstList(partlist, attr_name, 1);
        }

        /// <summary>    
        /// 部品情報または部品インスタンスに参照属性を設定します。    
        /// </summary>    
        /// <param name="partlist">属性を設定したいオブジェクトの集まりをSxEntPart配列で指定。</param>    
        /// <param name="info">参照属性の内容。<br>    
        /// nullの要素は無視し、setInfRefの記述と同様の処理を行う。infoの配列は全てnullかもしれない。<br>    
        /// もし、要素数がpartlist以上になれば、その個数分は未処理となる。<br>  
        /// しかしながら、要素数が全くの少ないとエラーになる場合がある可能性があるので、気を付けて下さい。<br>  
        /// 32BYTE以内。</param>    
        /// <param name="attr_name">属性名。</param>    
        /// <param name="mode">0で参照図、1で参照インスタンス。</param>    
        internal static void setInfRefInstList(SxEntPart[] partlist, string[] info, string attr_name, int mode)
        {
            // Writes one named attribute on many parts, either REF or INST. The values are
            // Base64-encoded and sent in 32-character chunks.
            try
            {
                if (partlist == null)
                {
                    return;
                }

                // The same 20-character limit on the attribute name as the read method. A null
                // name becomes PASSING_ERR through the catch.
                if (attr_name.Length > 20)
                {
                    throw SxException.createException(SxEx.PASSING_ERR);
                }

                System.Collections.Generic.List<System.Collections.Generic.List<string>> info_listEx = new System.Collections.Generic.List<System.Collections.Generic.List<string>>();
                System.Collections.Generic.List<string> info_list = null;

                string tmp_str = null;

                for (int i = 0; i < partlist.Length; i++)
                {
                    // info is indexed with the partlist index, so it must hold at least
                    // partlist.Length entries or the indexing throws. Parts with a null info are
                    // skipped.
                    if (partlist[i] == null || info[i] == null)
                    {
                        info_listEx.Add(null);
                        continue;
                    }


                    info_list = new System.Collections.Generic.List<string>();

                    // The chunking is the same as in setInfEx, but without splitting on line
                    // breaks and without slash doubling. Each chunk is preceded by a '/ /' marker
                    // line.
                    tmp_str = SxSys.StringToBase64String(info[i]);

                    int info_tmp_len = (tmp_str).Length;

                    int s_bpos;
                    int s_epos;

                    string buf = null;

                    // As in setInfEx, an empty encoded value still sends one empty chunk, and a
                    // final chunk of length zero is skipped.
                    for (int j = 0; j < info_tmp_len / 32 + 1; j++)
                    {
                        s_bpos = j * 32;
                        if (info_tmp_len < (j + 1) * 32)
                        {
                            s_epos = info_tmp_len % 32;
                        }
                        else
                        {
                            s_epos = 32;
                        }
                        if (s_epos == 0)
                        {
                            if (j > 0)
                            {
                                continue;
                            }
                            buf = "";
                        }
                        else
                        {
                            buf = tmp_str.Substring(s_bpos, s_epos);
                        }

                        // The marker line is the same for every chunk, unlike setInfEx, which
                        // marks new lines with NEWLINE.
                        info_list.Add("/ /");
                        info_list.Add(string.Format(CultureInfo.InvariantCulture, "/ {0} /", buf));
                    }

                    info_listEx.Add(info_list);
                }

                int num_infolist = 0;
                for (int i = 0; i < info_listEx.Count; i++)
                {
                    if (info_listEx[i] != null)
                    {
                        num_infolist += info_listEx[i].Count;
                    }
                }

                SxCom sxcom = SxSys.getSxCom();

                // Three extra lines per part cover the name, pick and ;@GO lines, plus five for
                // the mode and closing lines.
                string[] cmd = new string[num_infolist + partlist.Length * 3 + 5];
                int cmd_no = 0; 


                string[] cmd2 = { "REF", "INST" };

                SxSys.clear_str(cmd);

                cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, ";JVPIX3;ATTRSET;{0}", cmd2[mode]);
                for (int i = 0; i < partlist.Length; i++)
                {
                    if (partlist[i] != null && info[i] != null)
                    {
                        // Each block has the attribute name, the pick, the chunks and ;@GO.
                        cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, "/ {0} /", SxSys.StringToBase64String(attr_name));
                        cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, "@WINID ID {0} IDEND", partlist[i].Id);

                        info_list = info_listEx[i];
                        for (int j = 0; j < info_list.Count; j++)
                        {
                            cmd[cmd_no++] = info_list[j];
                        }
                        cmd[cmd_no++] = ";@GO";
                    }
                }
                cmd[cmd_no++] = ";@GO;@JVEND";

                sxcom.exec(cmd,true,false);

            }
            catch (SxException e)
            {
                SxException.writeLog(e);
                throw e;
            }
            catch (System.NullReferenceException)
            {
                throw SxException.createException(SxEx.PASSING_ERR);
            }
            catch (System.Exception e)
            {
                SxException.writeLog(e);
                throw e;
            }
        }

        /// <summary>    
        /// 部品情報に参照属性を設定します。    
        /// .NET 1.1、Visual C#2003 では日本語(全角)を入力できません。    
        /// </summary>    
        /// <param name="info">参照属性の内容。<br>    
        /// 32BYTE以内。infoをnullにした場合は、    
        /// 対象オブジェクトが持つ情報がすべて削除される。</param>    
        /// <param name="attr_name">追加したい情報のjaw1の文字列。<br>    
        /// 32BYTE以内。ここの設定次第は、後々の情報の取得に影響する。</param>    
        public void setInfRef(string info, string attr_name)
        {
            // A null info is passed as a one-element array holding null, so setInfRefInstList
            // skips this part and sends only the mode and closing lines.
            SxEntPart[] tmp = { this };
            string[] tmp2 = { info };
            SxEntPart.setInfRefInstList(tmp, tmp2, attr_name, 0);
        }

        /// <summary>    
        /// 部品インスタンスに参照属性を設定します。    
        /// .NET 1.1、Visual C#2003 では日本語(全角)を入力できません。    
        /// </summary>    
        /// <param name="info">参照属性の内容。<br>    
        /// 32BYTE以内。infoをnullにした場合は、    
        /// 対象オブジェクトが持つ情報がすべて削除される。</param>    
        /// <param name="attr_name">追加したい情報のjaw1の文字列。<br>    
        /// 32BYTE以内。ここの設定次第は、後々の情報の取得に影響する。</param>    
        public void setInfInst(string info, string attr_name)
        {
            // Same as setInfRef with mode 1. The null info case behaves the same.
            SxEntPart[] tmp = { this };
            string[] tmp2 = { info };
            SxEntPart.setInfRefInstList(tmp, tmp2, attr_name, 1);
        }

        /// <summary>    
        /// 部品情報に参照属性を設定します。    
        /// .NET 1.1、Visual C#2003 では日本語(全角)を入力できません。    
        /// </summary>    
        /// <param name="partlist">情報を設定したいオブジェクトの集まりをSxEntPart配列で指定。</param>    
        /// <param name="info">参照属性の内容。<br>    
        /// nullの要素は無視し、setInfRefの記述と同様の処理を行う。infoの配列は全てnullかもしれない。<br>    
        /// infoの各無理しくnullの要素にある場合、    
        /// 対象オブジェクトが持つ情報がすべて削除される。<br>  
        /// 要素数がpartlist以上になれば処理は行われない。<br>  
        /// 32BYTE以内。</param>    
        public static void setInfRef(SxEntPart[] partlist, string[] info, string attr_name)
        {
            // attr_name参照属性に対して、情報を付加する処理
            SxEntPart.setInfRefInstList(partlist, info, attr_name, 0);
        }

        /// <summary>    
        /// 部品インスタンスに参照属性を設定します。    
        /// .NET 1.1、Visual C#2003 では日本語(全角)を入力できません。    
        /// </summary>    
        /// <param name="partlist">情報を設定したいオブジェクトの集まりをSxEntPart配列で指定。</param>    
        /// <param name="info">参照属性の内容。<br>    
        /// nullの要素は無視し、setInfInstの記述と同様の処理を行う。infoの配列は全てnullかもしれない。<br>    
        /// infoの各無理しくnullの要素にある場合、    
        /// 対象オブジェクトが持つ情報がすべて削除される。<br>  
        /// 要素数がpartlist以上になれば処理は行われない。<br>  
        /// 32BYTE以内。</param>    
        public static void setInfInst(SxEntPart[] partlist, string[] info, string attr_name)
        {
            // attr_name参照属性に対して、情報を付加する処理
            SxEntPart.setInfRefInstList(partlist, info, attr_name, 1);
        }

        /// <summary>    
        /// 部品情報または部品インスタンスから参照属性を削除します。    
        /// </summary>    
        /// <param name="partlist">属性を削除したいオブジェクトの集まり。</param>    
        /// <param name="attr_name">削除したい属性名。</param>    
        /// <param name="mode">0で参照図、1で参照インスタンス。</param>    
        internal static void deleteInfRefInstList(SxEntPart[] partlist, string attr_name, int mode)
        {
            // Deletes one named attribute from many parts, with the same layout as the read
            // method.
            try
            {
                if (partlist == null)
                {
                    return;
                }

                // The same name checks as the read and write methods.
                if (attr_name.Length > 20)
                {
                    throw SxException.createException(SxEx.PASSING_ERR);
                }

                SxCom sxcom = SxSys.getSxCom();

                string[] cmd = new string[partlist.Length * 2 + 5];
                int cmd_no = 0;

                string[] cmd2 = { "REF", "INST" };

                SxSys.clear_str(cmd);

                // mode selects REF or INST through cmd2, and each part gets its name line and pick
                // line.
                cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, ";JVPIX3;ATTRDEL;{0}", cmd2[mode]);
                for (int i = 0; i < partlist.Length; i++)
                {
                    if (partlist[i] != null)
                    {
                        cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, "/ {0} /", SxSys.StringToBase64String(attr_name));
                        cmd[cmd_no++] = string.Format(CultureInfo.InvariantCulture, "@WINID ID {0} IDEND", partlist[i].Id);
                    }
                }
                cmd[cmd_no++] = ";@GO;@JVEND";

                sxcom.exec(cmd, true, false);
            }
            catch (SxException e)
            {
                SxException.writeLog(e);
                throw e;
            }
            catch (System.NullReferenceException)
            {
                throw SxException.createException(SxEx.PASSING_ERR);
            }
            catch (System.Exception e)
            {
                SxException.writeLog(e);
                throw e;
            }
        }

        /// <summary>    
        /// 部品情報から参照属性を削除します。
        /// </summary>    
        public void deleteInfRef(string attr_name)
        {
            // One-element wrapper in REF mode.
            SxEntPart[] tmp = { this };
            SxEntPart.deleteInfRefInstList(tmp, attr_name, 0);
        }

        /// <summary>    
        /// 部品インスタンス情報から参照属性を削除します。    
        /// </summary>    
        public void deleteInfInst(string attr_name)
        {
            // One-element wrapper in INST mode.
            SxEntPart[] tmp = { this };
            SxEntPart.deleteInfRefInstList(tmp, attr_name, 1);
        }

        /// <summary>    
        /// 部品情報から参照属性を削除します。    
        /// </summary>    
        /// <param name="partlist">属性を削除したいオブジェクトの集まり。<br>    
        /// 指定する最大数はないですが、現状における推奨最大数は100とします。<br>    
        /// それ以上変更する場合は、パフォーマンスを落とさないようにする為に、<br>    
        /// C++.NETの作成を推奨します。</param>    
        public static void deleteInfRef(SxEntPart[] partlist, string attr_name)
        {
            // REF mode for many parts.
            SxEntPart.deleteInfRefInstList(partlist, attr_name, 0);
        }

        /// <summary>    
        /// 部品インスタンス情報から参照属性を削除します。    
        /// </summary>    
        /// <param name="partlist">属性を削除したいオブジェクトの集まり。<br>    
        /// 指定する最大数はないですが、現状における推奨最大数は100とします。<br>    
        /// それ以上変更する場合は、パフォーマンスを落とさないようにする為に、<br>    
        /// C++.NETの作成を推奨します。</param>    
        public static void deleteInfInst(SxEntPart[] partlist, string attr_name)
        {
            // INST mode for many parts.
            SxEntPart.deleteInfRefInstList(partlist, attr_name, 1);
        }

        /// <summary>    
        /// ユーザや上位アプリケーションが登録した部品の情報を取得します。    
        /// </summary>    
        /// <returns>購入先からの購入部品に関する情報が返る。部品情報が取得できないときはnullを返す。</returns>    
        public SxInfPurchased getInfPurchased()
        {
            // Reads the purchase info of this part.
            try
            {
                string[] cmd = new string[3];

                // Three lines: the command, the part id field and the terminator. exec runs with
                // both flags false.
                cmd[0] = string.Format(CultureInfo.InvariantCulture, ";JVPCHS");
                cmd[1] = string.Format(CultureInfo.InvariantCulture, ".PID {0} :", this.id);
                cmd[2] = ";@JVEND";

                SxCom sxcom = SxSys.getSxCom();

                sxcom.exec(cmd, false, false);

                return sxcom.getInfPurchased();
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
        /// ユーザや上位アプリケーションが登録した部品の情報を取得します。    
        /// </summary>    
        /// <param name="partlist">部品情報の配列。nullが含まれていた場合は、<br>    
        /// その配列要素を無視し、処理を行います。</param> 
        /// <returns>各部品IDにおける購入情報が配列で返る。<br>    
        /// 部品情報の配列partlistに対応した戻り値配列の対応した要素に、<br>    
        /// 戻り値が格納されています。<br>    
        /// 図面要素に情報が存在しない場合は、nullの要素を含んだ配列を返す。<br>  
        /// partlist内に部品以外を指定すれば、その配列要素はnullが格納される。</returns>    
        public static SxInfPurchased[] getInfPurchasedList(SxEntPart[] partlist)
        {
            // Reads the purchase info of many parts and lines it up with the input.
            try
            {
                // partlist is dereferenced here, so a null list fails with a
                // NullReferenceException, which the general catch logs.
                string[] cmd = new string[partlist.Length + 2];
                int num = 0;

                cmd[num++] = ";JVPCH2";
                for (int i = 0; i < partlist.Length; i++)
                {
                    if (partlist[i] != null)
                    {
                        cmd[num++] = string.Format(CultureInfo.InvariantCulture, ".PID {0} :", partlist[i].id);
                    }
                }
                // The terminator is written at num without incrementing. The array has Length + 2
                // slots, enough for the mode line, one line per part and this line.
                cmd[num] = ";@JVEND";

                SxCom sxcom = SxSys.getSxCom();
                sxcom.exec(cmd, false, false);

                SxInfPurchased[] purchasedlist = new SxInfPurchased[partlist.Length];
                SxInfPurchased[] pu_list = sxcom.getInfPurchasedList();
                int num2 = 0;
                if (pu_list != null)
                {
                    // Matching works as in getInfDetailList, with isOwner on the reply entries. i
                    // advances at the end of each pass, and the walk stops once the reply entries
                    // run out.
                    for (int i = 0; i < partlist.Length;)
                    {
                        if (partlist[i] != null && pu_list[num2].isOwner(partlist[i]))
                        {
                            purchasedlist[i] = pu_list[num2];
                            num2++;
                            if (num2 >= pu_list.Length) break;
                        }
                        i++;
                    }
                }

                return purchasedlist;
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
        /// ユーザや上位アプリケーションが購入先情報を登録します。    
        /// </summary>    
        /// <param name="info">購入先情報。change_allがtrueならば情報をパーツの持つ値で変更する。more_than_9999文字は変更されない。</param>    
        /// <param name="change_all">全インスタンスを変更するかどうか。trueの場合は、全インスタンスを変更。falseの場合は、選択したインスタンスのみを変更。この値は、オブジェクトがインスタンスの場合のみ有効。</param>    
        public void setInfPurchased(SxInfPurchased info, bool change_all)
        {
            // Writes purchase info after checking lengths and the type pair. The serial number is
            // split into three Base64 fields.
            try
            {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer)
                {
                    throw SxException.createException(SxEx.CANT_USE_IN_SXVIEW);
                }

                string[] cmd;

                // The serial number may be up to 127 characters, counted in characters rather than
                // bytes. A null info or a null serial throws, and the catch logs it.
                if (info.serial_number.Length >= 128)
                {
                    throw SxException.createException(SxEx.EXCESSIVE_STRING);
                }


                // The maker name may be up to 31 characters.
                if (info.maker_name.Length >= 32)
                {
                    throw SxException.createException(SxEx.EXCESSIVE_STRING);
                }


                // Only these type pairs are accepted: 10 with 10000 to 10003 or 10999, 11 with
                // 11000 to 11002, and 99 with 99000. Anything else raises PASSING_ERR.
                switch (info.major_type)
                {
                    case 10:
                        if (info.minor_type != 10000 &&
                            info.minor_type != 10001 &&
                            info.minor_type != 10002 &&
                            info.minor_type != 10003 &&
                            info.minor_type != 10999
                           )
                        {
                            throw SxException.createException(SxEx.PASSING_ERR);
                        }
                        break;
                    case 11:
                        if (info.minor_type != 11000 &&
                            info.minor_type != 11001 &&
                            info.minor_type != 11002
                           )
                        {
                            throw SxException.createException(SxEx.PASSING_ERR);
                        }
                        break;
                    case 99:
                        if (info.minor_type != 99000)
                        {
                            throw SxException.createException(SxEx.PASSING_ERR);
                        }
                        break;
                    default:
                        throw SxException.createException(SxEx.PASSING_ERR);

                }

                string[] serial = new string[3];
                // The serial is split into parts of 60 characters. Example: 130 characters give
                // 60, 60 and 10, and 75 characters give 60, 15 and an empty third part.
                if (info.serial_number.Length <= 60)
                {
                    serial[0] = info.serial_number.Substring(0, info.serial_number.Length);
                    serial[1] = "";
                    serial[2] = "";
                }
                else if (info.serial_number.Length <= 120)
                {
                    serial[0] = info.serial_number.Substring(0, 60);
                    serial[1] = info.serial_number.Substring(60, info.serial_number.Length - 60);
                    serial[2] = "";
                }
                else
                {
                    serial[0] = info.serial_number.Substring(0, 60);
                    serial[1] = info.serial_number.Substring(60, 60);
                    serial[2] = info.serial_number.Substring(120, info.serial_number.Length - 120);
                }
                // Only non-empty parts are Base64-encoded, so empty parts are sent as //.
                for (int i = 0; i <= 2; i++)
                {
                    if (serial[i].Length > 0)
                    {
                        serial[i] = SxSys.StringToBase64String(serial[i]);
                    }
                }

                string maker = "";

                // The maker name is encoded the same way and sent empty when it has no characters.
                if (info.maker_name.Length > 0)
                {
                    maker = SxSys.StringToBase64String(info.maker_name);
                }

                // The script has eleven lines, with all three serial fields always present.
                cmd = new string[11];

                cmd[0] = ";TD4MOD;PTINF;PTPCHS";
                // Each field line uses a double-dot prefix, unlike the single dot used in the
                // other scripts of this class.
                cmd[1] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0} IDEND", this.id);
                //@PICKIDしないと、置いた直後の、部品にPUTしてるので、まずい。
                cmd[2] = "..PROCMD /1/";
                cmd[3] = string.Format(CultureInfo.InvariantCulture, "..MJRTYP /{0}/", info.major_type);
                cmd[4] = string.Format(CultureInfo.InvariantCulture, "..MNRTYP /{0}/", info.minor_type);

                cmd[5] = string.Format(CultureInfo.InvariantCulture, "..SRLNUM /{0}/", serial[0]);
                cmd[6] = string.Format(CultureInfo.InvariantCulture, "..SRLNUM /{0}/", serial[1]);
                cmd[7] = string.Format(CultureInfo.InvariantCulture, "..SRLNUM /{0}/", serial[2]);
                cmd[8] = string.Format(CultureInfo.InvariantCulture, "..MKRNAM /{0}/", maker);
                // change_all sets SAMEPT to 1; otherwise 0 is sent.
                if (change_all)
                {
                    cmd[9] = "..SAMEPT /1/"; // 名称置換え時。すべて。同一部品は、自動生成(自動置換え)
                }
                else
                {
                    cmd[9] = "..SAMEPT /0/"; // 名称置換え時。個別に指定する
                }
                cmd[10] = ";@JVEND";

                SxCom sxcom = SxSys.getSxCom();
                sxcom.exec(cmd, true, false);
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
        /// ユーザや上位アプリケーションが登録した購入先情報を削除します。    
        /// </summary>    
        /// <param name="change_all">全インスタンスを変更するかどうか。trueの場合は、全インスタンスを変更。falseの場合は、選択したインスタンスのみを変更。この値は、オブジェクトがインスタンスの場合のみ有効。</param>    
        public void deleteInfPurchased(bool change_all)
        {
            // Clears the purchase info with the same eleven-line layout, using PROCMD 2, the 99
            // and 99000 pair, and empty serial and maker fields.
            try
            {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer)
                {
                    throw SxException.createException(SxEx.CANT_USE_IN_SXVIEW);
                }


                // Only change_all varies between calls, and exec runs with true and false, as in
                // setInfPurchased.
                string[] cmd = new string[11];

                cmd[0] = string.Format(CultureInfo.InvariantCulture, ";TD4MOD;PTINF;PTPCHS");
                cmd[1] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0} IDEND", this.id);
                //@PICKIDしないと、置いた直後の、部品にPUTしてるので、まずい。
                cmd[2] = string.Format(CultureInfo.InvariantCulture, "..PROCMD /2/");
                cmd[3] = string.Format(CultureInfo.InvariantCulture, "..MJRTYP /{0}/", 99);
                cmd[4] = string.Format(CultureInfo.InvariantCulture, "..MNRTYP /{0}/", 99000);

                cmd[5] = string.Format(CultureInfo.InvariantCulture, "..SRLNUM //");
                cmd[6] = string.Format(CultureInfo.InvariantCulture, "..SRLNUM //");
                cmd[7] = string.Format(CultureInfo.InvariantCulture, "..SRLNUM //");
                cmd[8] = string.Format(CultureInfo.InvariantCulture, "..MKRNAM //");
                if (change_all)
                {
                    cmd[9] = "..SAMEPT /1/"; // 名称置換え時。すべて。同一部品は、自動生成(自動置換え)
                }
                else
                {
                    cmd[9] = "..SAMEPT /0/"; // 名称置換え時。個別に指定する
                }
                cmd[10] = ";@JVEND";

                SxCom sxcom = SxSys.getSxCom();
                sxcom.exec(cmd, true,false);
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
    }

}
