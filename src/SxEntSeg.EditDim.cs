/*
 * Edits existing drawing annotations (dimensions, balloons, labels, weld symbols, special marks
 * and tolerances) by building a command script as a string array and running it through the shared
 * SxCom from SxSys. Each method first refuses to run in viewer mode. It then fills a fixed-size
 * array: a command path chosen by the segment's type, a "@PICKID ID ... IDEND" element selecting
 * this segment, any positions or field values, and a closing ";@JVEND". After sxcom.exec(stmt,
 * true) it copies id, prmno and type from the first entry of getEntSegList() back into this
 * object, and most methods hide the segment again if it was hidden before the edit. SxException
 * and other exceptions are logged and rethrown, and most methods turn a NullReferenceException
 * into an EXNO_ILLEGAL_PARAM error.
 */
using System;
using System.Globalization;

namespace sxnet
{
    public partial class SxEntSeg
    {
        /// <summary>
        /// Rewrites the fields of a special-mark annotation from smark, choosing between two
        /// scripts by smark.format. FORMAT_DIM sends a CHGDM2 edit with removal type, streak
        /// direction and five strings. Any other format sends a DRFEDT text edit with removal type,
        /// streak, circle flag, arrow, cut word, process and three parameters. Asking for
        /// FORMAT_DIM on a segment whose own geometry is FORMAT_DIMW raises EXNO_NOT_DIM before
        /// anything is sent. A null smark or a null string field in it ends as EXNO_ILLEGAL_PARAM
        /// through the NullReferenceException handler.
        /// </summary>
        public void editDimText(SxGeomSmark smark)
        {
            try
            {
                // Every public method here starts with this guard. Editing is refused only when
                // both conditions hold: running as a viewer and SxSys.check_viewer set. With
                // check_viewer false, a viewer passes the guard.
                if (SxSys.isViewer() == SxSys.TRUE && SxSys.check_viewer)
                {
                    throw SxException.createException(SxException.EXNO_CANNOT_OPE_VIEWER);
                }

                SxCom sxcom = SxSys.getSxCom();
                // 100 slots is more than either branch fills (10 entries for FORMAT_DIM, 18 for
                // the text edit, terminator included). The slots left over stay null and are
                // passed to exec together with the filled ones.
                string[] stmt = new string[100];
                int i = 0;
                int arrow_type = 0;

                // If this segment's geometry is not an SxGeomSmark, the cast throws
                // InvalidCastException. The last handler logs and rethrows it; it is not turned
                // into an illegal-parameter error.
                SxGeomSmark geom = (SxGeomSmark)this.getGeom();
                if (smark.format == SxGeomSmark.FORMAT_DIM)
                {
                    if (geom.format == SxGeomSmark.FORMAT_DIMW)
                    {
                        throw SxException.createException(SxException.EXNO_NOT_DIM);
                    }
                    // The first element picks the command path and the second selects this segment
                    // by id. Each later "..NAME /value/" element sets one field of that command.
                    stmt[i++] = ";CHGDM2;CDIM;OCED";
                    stmt[i++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0} IDEND", this.id);
                    // remove_type is sent one-based, so a remove_type of 0 is written as "..JKTYPE
                    // /1/". The D format requires an integer value.
                    stmt[i++] = string.Format(CultureInfo.InvariantCulture, "..JKTYPE /{0:D}/", smark.remove_type + 1);
                    stmt[i++] = string.Format(CultureInfo.InvariantCulture, "..SHTYPE /{0:D}/", smark.streak_dir);
                    // Values are enclosed in slashes, so every slash inside a value is doubled:
                    // "A/B" is sent as "..STRI01 /A//B/". A null string throws here and the
                    // handler reports it as EXNO_ILLEGAL_PARAM.
                    stmt[i++] = string.Format(CultureInfo.InvariantCulture, "..STRI01 /{0}/", smark.val1.Replace("/", "//"));
                    stmt[i++] = string.Format(CultureInfo.InvariantCulture, "..STRI02 /{0}/", smark.val2.Replace("/", "//"));
                    stmt[i++] = string.Format(CultureInfo.InvariantCulture, "..STRI03 /{0}/", smark.val3.Replace("/", "//"));
                    stmt[i++] = string.Format(CultureInfo.InvariantCulture, "..STRI04 /{0}/", smark.val4.Replace("/", "//"));
                    stmt[i++] = string.Format(CultureInfo.InvariantCulture, "..STRI05 /{0}/", smark.proway.Replace("/", "//"));
                }
                else
                {
                    // The arrow code comes from this segment's current geometry, not from smark,
                    // so the existing arrow is kept. Stored 1 is sent as 3, 2 as 1, 3 as 2, and
                    // any other stored value as 0.
                    if (geom.arrow_type == 1)
                    {
                        arrow_type = 3;
                    }
                    else if (geom.arrow_type == 2)
                    {
                        arrow_type = 1;
                    }
                    else if (geom.arrow_type == 3)
                    {
                        arrow_type = 2;
                    }

                    // The leader and aid-line fields are fixed at 2 and 0, and all four VALUE
                    // fields are sent empty whatever smark holds.
                    stmt[i++] = ";DRFEDT;TXT;OCED";
                    stmt[i++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0} IDEND", this.id);
                    stmt[i++] = string.Format(CultureInfo.InvariantCulture, "..REMTYP /{0:D}/", smark.remove_type + 1);
                    stmt[i++] = string.Format(CultureInfo.InvariantCulture, "..STREAK /{0:D}/", smark.streak_dir);
                    // circle_mark is sent as the integer constant SxSys.TRUE or SxSys.FALSE rather
                    // than as text.
                    stmt[i++] = string.Format(CultureInfo.InvariantCulture, "..CIRCUM /{0:D}/", smark.circle_mark ? SxSys.TRUE : SxSys.FALSE);
                    stmt[i++] = string.Format(CultureInfo.InvariantCulture, "..ARWTYP /{0:D}/", arrow_type);
                    stmt[i++] = "..LEDLIN /2/";
                    stmt[i++] = "..AIDLIN /0/";
                    // Same slash doubling as the FORMAT_DIM branch. cut_word, proway and parm1 to
                    // parm3 must all be non-null or the call ends as EXNO_ILLEGAL_PARAM.
                    stmt[i++] = string.Format(CultureInfo.InvariantCulture, "..CUTING /{0}/", smark.cut_word.Replace("/", "//"));
                    stmt[i++] = string.Format(CultureInfo.InvariantCulture, "..PROWAY /{0}/", smark.proway.Replace("/", "//"));
                    stmt[i++] = string.Format(CultureInfo.InvariantCulture, "..PARAM1 /{0}/", smark.parm1.Replace("/", "//"));
                    stmt[i++] = string.Format(CultureInfo.InvariantCulture, "..PARAM2 /{0}/", smark.parm2.Replace("/", "//"));
                    stmt[i++] = string.Format(CultureInfo.InvariantCulture, "..PARAM3 /{0}/", smark.parm3.Replace("/", "//"));
                    stmt[i++] = "..VALUE1 //";
                    stmt[i++] = "..VALUE2 //";
                    stmt[i++] = "..VALUE3 //";
                    stmt[i++] = "..VALUE4 //";
                }
                // The terminator closes the script. Every method here ends its array with it after
                // the last filled entry.
                stmt[i++] = ";@JVEND";

                // Visibility is read before exec so it reflects the segment as it was before the
                // edit. If it was hidden, the segment is hidden again after its id has been
                // refreshed.
                bool visable = this.getInf().visi;
                sxcom.exec(stmt, true);

                // When the command returns a list, this object takes the id, prmno and type of its
                // first entry, so later calls address that segment. A null list leaves the fields
                // unchanged. An empty but non-null list throws IndexOutOfRangeException, which the
                // generic handler logs and rethrows.
                SxEntSeg[] segs = sxcom.getEntSegList();
                if (segs != null)
                {
                    this.id = segs[0].id;
                    this.prmno = segs[0].prmno;
                    this.type = segs[0].type;
                }
                // This runs after the id refresh, so setVisible acts on the segment the object now
                // refers to.
                if (!visable)
                {
                    this.setVisible(false);
                }
            }
            catch (SxException sxe)
            {
                // Errors already raised as SxException are logged once here and passed on to the
                // caller.
                SxException.writeLog(sxe);
                throw sxe;
            }
            catch (NullReferenceException)
            {
                // Any NullReferenceException from the body, including ones caused by null
                // arguments, is replaced by an EXNO_ILLEGAL_PARAM error and is not logged.
                throw SxException.createException(SxException.EXNO_ILLEGAL_PARAM);
            }
            catch (Exception ex)
            {
                // Every other exception is logged and rethrown to the caller.
                SxException.writeLog(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Sets or clears the number shown on one balloon of a BALL segment. no 0 targets the main
        /// balloon, and no from 1 to n_addball targets addball[no-1]. num from 1 to 9999 adds that
        /// number and num 0 deletes it. The balloon's point is used in the pick, so the command
        /// acts on that balloon.
        /// </summary>
        public void editBalloonNum(int no, int num)
        {
            try
            {
                if (SxSys.isViewer() == SxSys.TRUE && SxSys.check_viewer)
                {
                    throw SxException.createException(SxException.EXNO_CANNOT_OPE_VIEWER);
                }

                SxCom sxcom = SxSys.getSxCom();
                string[] stmt = new string[10];
                int i = 0;

                SxPos pnt = null;

                // This check reads the Type property, while the other methods switch on the type
                // field. A non-balloon segment is rejected with EXNO_NOT_DIM.
                if (this.Type != SxEntSeg.SEGTYPE_BALL)
                {
                    throw SxException.createException(SxException.EXNO_NOT_DIM);
                }

                SxGeomBalloon geom = this.getGeom() as SxGeomBalloon;
                if (geom == null)
                {
                    // A BALL segment whose geometry is not an SxGeomBalloon raises error number
                    // 24.
                    throw SxException.createException(24);
                }

                if (num < 0 || num > 9999)
                {
                    throw SxException.createException(SxException.EXNO_ILLEGAL_PARAM);
                }
                // no equal to n_addball is accepted and maps to the last added balloon. For
                // example, with n_addball 2 the valid values of no are 0, 1 and 2, where 2 means
                // addball[1].
                if (no < 0 || no > geom.n_addball)
                {
                    throw SxException.createException(SxException.EXNO_ILLEGAL_PARAM);
                }
                // Clearing a number that is not in use does nothing: with num 0, the method
                // returns before any command when the target's num_use is 0. Note that no command
                // is sent and no id refresh happens in that case.
                if( num == 0)
                {
                    if(no==0 && geom.num_use == 0)
                    {
                        return;
                    }
                    else if(no>0 && geom.addball[no-1].num_use==0)
                    {
                        return;
                    }
                }

                // The pick point is the chosen balloon's own position: geom.pnt for the main
                // balloon, or the added balloon's pnt.
                if (no == 0)
                {
                    pnt = geom.pnt;
                }
                else
                {
                    pnt = geom.addball[no - 1].pnt;
                }
                // num 0 selects the DEL path and any other num in range selects ADD.
                if (num == 0)
                {
                    stmt[i++] = ";BALOON;USE;DEL";
                }
                else
                {
                    stmt[i++] = ";BALOON;USE;ADD";
                }
                // The pick carries this segment's id, VISI 2 and the balloon's point. The
                // coordinates use plain invariant formatting rather than the F8 format used in the
                // other methods. This method has no NullReferenceException handler, so a null
                // point is logged and rethrown as is.
                stmt[i++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0} VISI 2 P {1} {2} {3} IDEND", this.id, pnt.x, pnt.y, pnt.z);
                // Only an add carries the number, as ".BUNO num :", so the script has four entries
                // for an add and three for a delete.
                if (num != 0)
                    stmt[i++] = string.Format(CultureInfo.InvariantCulture, ".BUNO     {0} :", num);
                stmt[i++] = ";@JVEND";

                sxcom.exec(stmt, true);

                // Same id refresh as the other methods. This method does not read or restore
                // visibility.
                SxEntSeg[] segs = sxcom.getEntSegList();
                if (segs != null)
                {
                    this.id = segs[0].id;
                    this.prmno = segs[0].prmno;
                    this.type = segs[0].type;
                }
            }
            catch (SxException sxe)
            {
                SxException.writeLog(sxe);
                throw sxe;
            }
            catch (Exception ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Shorthand for the main balloon: it delegates with no 0. The viewer guard here throws
        /// before delegating, and the overload checks it again.
        /// </summary>
        public void editBalloonNum(int num)
        {
            if (SxSys.isViewer() == SxSys.TRUE && SxSys.check_viewer)
            {
                throw SxException.createException(SxException.EXNO_CANNOT_OPE_VIEWER);
            }
            this.editBalloonNum(0, num);
        }

        /// <summary>
        /// Moves an annotation to pnt using a command chosen by segment type and mode. For the six
        /// dimension types, LBL and BALL, modes 1, 2 and 3 map to DOPV or DOPT, DYMV and DTMV.
        /// WELD, SMARK and GTOL accept only mode 1. term_mark is used only by dimension types in
        /// modes 1 and 2, and bolt only in mode 1. An unsupported type gives EXNO_NOT_DIM and an
        /// unsupported mode gives EXNO_ILLEGAL_PARAM.
        /// </summary>
        public void moveDim( SxPos pnt, int mode, bool term_mark, bool bolt)
        {
            try
            {
                if (SxSys.isViewer() == SxSys.TRUE && SxSys.check_viewer)
                {
                    throw SxException.createException(SxException.EXNO_CANNOT_OPE_VIEWER);
                }

                SxCom sxcom = SxSys.getSxCom();
                string[] stmt = new string[100];
                int i = 0;

                switch (this.type)
                {
                    case SEGTYPE_LDIM:    //引出し寸法
                    case SEGTYPE_DANG:    //角度寸法
                    case SEGTYPE_DDIM:    //直径寸法
                    case SEGTYPE_DARC:    //円弧長さ寸法
                    case SEGTYPE_RDIM:    //半径寸法
                    case SEGTYPE_DIMM:    //最大値寸法
                        if (mode == 1)
                        {
                            // Mode 1 builds a single element by appending the two switch tokens to
                            // the path, and i advances only after both are added. For example,
                            // term_mark true and bolt false give ";CHGDM2;DOPV;@ION OPTK;@IOFF
                            // DEMV".
                            stmt[i] = ";CHGDM2;DOPV";
                            if (term_mark)
                            {
                                stmt[i] += ";@ION OPTK";
                            }
                            else
                            {
                                stmt[i] += ";@IOFF OPTK";
                            }
                            if (bolt)
                            {
                                stmt[i] += ";@ION DEMV";
                            }
                            else
                            {
                                stmt[i] += ";@IOFF DEMV";
                            }
                            i++;
                        }
                        else if (mode == 3)
                        {
                            // Mode 3 ignores both flags.
                            stmt[i++] = ";CHGDM2;DTMV;SIN";
                        }
                        else if (mode == 2)
                        {
                            // Mode 2 carries term_mark only; bolt has no effect here.
                            if(term_mark)
                            {
                                stmt[i++] = ";CHGDM2;DYMV;@ION OPTK";
                            }
                            else
                            {
                                stmt[i++] = ";CHGDM2;DYMV;@IOFF OPTK";
                            }
                        }
                        else
                        {
                            throw SxException.createException(SxException.EXNO_ILLEGAL_PARAM);
                        }
                        break;
                    case SEGTYPE_LBL:   //引出し線付き注記
                        if (mode == 1)
                        {
                            // Labels use their own LABEL command path and ignore term_mark and
                            // bolt in every mode.
                            stmt[i++] = ";LABEL;LBL;CLOC;DOPT";
                        }
                        else if (mode == 3)
                        {
                            stmt[i++] = ";LABEL;LBL;CLOC;DTMV";
                        }
                        else if (mode == 2)
                        {
                            stmt[i++] = ";LABEL;LBL;CLOC;DYMV";
                        }
                        else
                        {
                            throw SxException.createException(SxException.EXNO_ILLEGAL_PARAM);
                        }
                        break;
                    case SEGTYPE_BALL:   //バルーン
                        if (mode == 1)
                        {
                            // Balloons follow the same pattern as labels under the BALOON path.
                            stmt[i++] = ";BALOON;BAL;CLOC;DOPT";
                        }
                        else if (mode == 3)
                        {
                            stmt[i++] = ";BALOON;BAL;CLOC;DTMV";
                        }
                        else if (mode == 2)
                        {
                            stmt[i++] = ";BALOON;BAL;CLOC;DYMV";
                        }
                        else
                        {
                            throw SxException.createException(SxException.EXNO_ILLEGAL_PARAM);
                        }
                        break;
                    case SEGTYPE_WELD:   //溶接記号
                        if (mode == 1)
                        {
                            // Only mode 1 exists for weld symbols; any other mode gives
                            // EXNO_ILLEGAL_PARAM before anything is sent.
                            stmt[i++] = ";WELD;WLD;CLOC;DOPT";
                        }
                        else
                        {
                            throw SxException.createException(SxException.EXNO_ILLEGAL_PARAM);
                        }
                        break;
                    case SEGTYPE_SMARK:  //特記記号
                        if (mode == 1)
                        {
                            stmt[i++] = ";SMARK;MOV;CLOC";
                        }
                        else
                        {
                            throw SxException.createException(SxException.EXNO_ILLEGAL_PARAM);
                        }
                        break;
                    case SEGTYPE_GTOL:  //幾何公差
                        if (mode == 1)
                        {
                            stmt[i++] = ";GEOTOL;GEW;CLOC";
                        }
                        else
                        {
                            throw SxException.createException(SxException.EXNO_ILLEGAL_PARAM);
                        }
                        break;
                    default:
                        throw SxException.createException(SxException.EXNO_NOT_DIM);
                }
                // After the type-specific command come the pick of this segment and then the
                // target position. A null pnt throws on the next line and ends as
                // EXNO_ILLEGAL_PARAM.
                stmt[i++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0} IDEND", this.id);
                // Coordinates are written with eight decimals in the invariant culture's format.
                stmt[i++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},", pnt.x, pnt.y, pnt.z);
                stmt[i++] = ";@JVEND";

                // Visibility is saved, the script is run, the id is refreshed and a hidden segment
                // is hidden again, as in editDimText.
                bool visable = this.getInf().visi;
                sxcom.exec(stmt, true);

                SxEntSeg[] segs = sxcom.getEntSegList();
                if (segs != null)
                {
                    this.id = segs[0].id;
                    this.prmno = segs[0].prmno;
                    this.type = segs[0].type;
                }
                if (!visable)
                {
                    this.setVisible(false);
                }
                return;
            }
            catch (SxException sxe)
            {
                SxException.writeLog(sxe);
                throw sxe;
            }
            catch (NullReferenceException)
            {
                throw SxException.createException(SxException.EXNO_ILLEGAL_PARAM);
            }
            catch (Exception ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Moves only the text of a dimension to pnt. LDIM and RDIM accept modes 1, 3 and 2 (DOPT,
        /// MVT, MVY). DANG, DDIM and DARC accept only mode 1. DIMM is not in this switch, unlike
        /// moveDim, so it gets EXNO_NOT_DIM.
        /// </summary>
        public void moveDimText(SxPos pnt, int mode)
        {
            try
            {
                if (SxSys.isViewer() == SxSys.TRUE && SxSys.check_viewer)
                {
                    throw SxException.createException(SxException.EXNO_CANNOT_OPE_VIEWER);
                }

                SxCom sxcom = SxSys.getSxCom();
                string[] stmt = new string[100];
                int i = 0;

                switch (this.type)
                {
                    case SEGTYPE_LDIM:  //引出し寸法
                    case SEGTYPE_RDIM:  //半径寸法
                        if (mode == 1)
                        {
                            stmt[i++] = ";CHGDM2;CLOC;DOPT";
                        }
                        else if (mode == 3)
                        {
                            stmt[i++] = ";CHGDM2;CLOC;MVT";
                        }
                        else if (mode == 2)
                        {
                            stmt[i++] = ";CHGDM2;CLOC;MVY";
                        }
                        else
                        {
                            throw SxException.createException(SxException.EXNO_ILLEGAL_PARAM);
                        }
                        break;
                    case SEGTYPE_DANG:  //角度寸法
                    case SEGTYPE_DDIM:  //直径寸法
                    case SEGTYPE_DARC:  //円弧長さ寸法
                        if (mode == 1)
                        {
                            stmt[i++] = ";CHGDM2;CLOC;DOPT";
                        }
                        else
                        {
                            throw SxException.createException(SxException.EXNO_ILLEGAL_PARAM);
                        }
                        break;
                    default:
                        throw SxException.createException(SxException.EXNO_NOT_DIM);
                }
                // The pick, the position with eight decimals and the terminator follow the
                // type-specific command, just as in moveDim.
                stmt[i++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0} IDEND", this.id);
                stmt[i++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},", pnt.x, pnt.y, pnt.z);
                stmt[i++] = ";@JVEND";

                bool visable = this.getInf().visi;

                // The saved visibility is applied after the id refresh below.
                sxcom.exec(stmt, true);

                SxEntSeg[] segs = sxcom.getEntSegList();
                if (segs != null)
                {
                    this.id = segs[0].id;
                    this.prmno = segs[0].prmno;
                    this.type = segs[0].type;
                }
                if (!visable)
                {
                    this.setVisible(false);
                }
                return;
            }
            catch (SxException sxe)
            {
                SxException.writeLog(sxe);
                throw sxe;
            }
            catch (NullReferenceException)
            {
                throw SxException.createException(SxException.EXNO_ILLEGAL_PARAM);
            }
            catch (Exception ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
        }//寸法文字移動

        public void moveDimTextReverse()
        {
            try
            {
                if (SxSys.isViewer() == SxSys.TRUE && SxSys.check_viewer)
                {
                    throw SxException.createException(SxException.EXNO_CANNOT_OPE_VIEWER);
                }

                SxCom sxcom = SxSys.getSxCom();
                string[] stmt = new string[20];
                int i = 0;

                switch (this.type)
                {
                    case SEGTYPE_LDIM:  //引出し寸法
                    case SEGTYPE_DANG:  //角度寸法
                    case SEGTYPE_DDIM:  //直径寸法
                    case SEGTYPE_DARC:  //円弧長さ寸法
                    case SEGTYPE_RDIM:  //半径寸法
                    case SEGTYPE_DIMM:  //最大値寸法
                        stmt[i++] = ";CHGDM2;CLOC;MIR";
                        break;
                    default:
                        throw SxException.createException(SxException.EXNO_NOT_DIM);
                }
                // "@GO" is appended to the pick in the same element. There is no separate position
                // entry, so the script has three entries in all.
                stmt[i++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0} IDEND @GO", this.id);
                stmt[i++] = ";@JVEND";

                // Visibility restore and id refresh as in the other methods.
                bool visable = this.getInf().visi;
                sxcom.exec(stmt, true);

                SxEntSeg[] segs = sxcom.getEntSegList();
                if (segs != null)
                {
                    this.id = segs[0].id;
                    this.prmno = segs[0].prmno;
                    this.type = segs[0].type;
                }
                if (!visable)
                {
                    this.setVisible(false);
                }
            }
            catch (SxException sxe)
            {
                SxException.writeLog(sxe);
                throw sxe;
            }
            catch (NullReferenceException)
            {
                throw SxException.createException(SxException.EXNO_ILLEGAL_PARAM);
            }
            catch (Exception ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Sends a mirror-style command chosen by type: HANTEN under CHGDM2 for RDIM, and MIR under
        /// each menu's own path for LBL and WELD. Other types, including the other dimension types,
        /// get EXNO_NOT_DIM.
        /// </summary>
        public void moveDimTextReverseSide()
        {
            try
            {
                if (SxSys.isViewer() == SxSys.TRUE && SxSys.check_viewer)
                {
                    throw SxException.createException(SxException.EXNO_CANNOT_OPE_VIEWER);
                }

                SxCom sxcom = SxSys.getSxCom();
                string[] stmt = new string[20];
                int i = 0;

                switch (this.type)
                {
                    case SEGTYPE_RDIM:
                        stmt[i++] = ";CHGDM2;HANTEN";
                        break;
                    case SEGTYPE_LBL:
                        stmt[i++] = ";LABEL;LBL;CLOC;MIR";
                        break;
                    case SEGTYPE_WELD:
                        stmt[i++] = ";WELD;WLD;CLOC;MIR";
                        break;
                    default:
                        throw SxException.createException(SxException.EXNO_NOT_DIM);
                }
                // Unlike moveDimTextReverse, this pick has no @GO.
                stmt[i++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0} IDEND", this.id);
                stmt[i++] = ";@JVEND";

                // This method has no NullReferenceException handler, so such errors are logged and
                // rethrown unchanged.
                bool visable = this.getInf().visi;
                sxcom.exec(stmt, true);

                SxEntSeg[] segs = sxcom.getEntSegList();
                if (segs != null)
                {
                    this.id = segs[0].id;
                    this.prmno = segs[0].prmno;
                    this.type = segs[0].type;
                }
                if (!visable)
                {
                    this.setVisible(false);
                }
            }
            catch (SxException sxe)
            {
                SxException.writeLog(sxe);
                throw sxe;
            }
            catch (Exception ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
        }

        public void moveDimTextCenter()
        {
            try
            {
                if (SxSys.isViewer() == SxSys.TRUE && SxSys.check_viewer)
                {
                    throw SxException.createException(SxException.EXNO_CANNOT_OPE_VIEWER);
                }

                SxCom sxcom = SxSys.getSxCom();
                string[] stmt = new string[20];
                int i = 0;

                switch (this.type)
                {
                    case SEGTYPE_LDIM:  //引出し寸法
                    case SEGTYPE_DANG:  //角度寸法
                    case SEGTYPE_DDIM:  //直径寸法
                    case SEGTYPE_DARC:  //円弧長さ寸法
                    case SEGTYPE_RDIM:  //半径寸法
                        stmt[i++] = ";CHGDM2;CLOC;CCNT";
                        break;
                    default:
                        throw SxException.createException(SxException.EXNO_NOT_DIM);
                }
                // The script has three entries: the command, the pick with @GO, and the
                // terminator.
                stmt[i++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0} IDEND @GO", this.id);
                stmt[i++] = ";@JVEND";

                // Visibility restore and id refresh as elsewhere.
                bool visable = this.getInf().visi;
                sxcom.exec(stmt, true);

                SxEntSeg[] segs = sxcom.getEntSegList();
                if (segs != null)
                {
                    this.id = segs[0].id;
                    this.prmno = segs[0].prmno;
                    this.type = segs[0].type;
                }
                if (!visable)
                {
                    this.setVisible(false);
                }
            }
            catch (SxException sxe)
            {
                SxException.writeLog(sxe);
                throw sxe;
            }
            catch (Exception ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Sets the text angle of a dimension: horizon true sends HOR and false sends SDIM. DARC
        /// uses the DMAN sub-path while LDIM, DANG, DDIM and RDIM use DMLI. DIMM is not accepted.
        /// </summary>
        public void setDimTexAngle(bool horizon)
        {
            try
            {
                if (SxSys.isViewer() == SxSys.TRUE && SxSys.check_viewer)
                {
                    throw SxException.createException(SxException.EXNO_CANNOT_OPE_VIEWER);
                }

                SxCom sxcom = SxSys.getSxCom();
                string[] stmt = new string[20];
                int i = 0;

                switch (this.type)
                {
                    case SEGTYPE_LDIM:  //引出し寸法
                    case SEGTYPE_DANG:  //角度寸法
                    case SEGTYPE_DDIM:  //直径寸法
                    case SEGTYPE_RDIM:  //半径寸法
                        if (horizon)
                        {
                            stmt[i++] = ";CHGDM2;CLOC;DANG;DMLI;HOR";
                        }
                        else
                        {
                            stmt[i++] = ";CHGDM2;CLOC;DANG;DMLI;SDIM";
                        }
                        break;
                    case SEGTYPE_DARC:
                        if (horizon)
                        {
                            stmt[i++] = ";CHGDM2;CLOC;DANG;DMAN;HOR";
                        }
                        else
                        {
                            stmt[i++] = ";CHGDM2;CLOC;DANG;DMAN;SDIM";
                        }
                        break;
                    default:
                        throw SxException.createException(SxException.EXNO_NOT_DIM);
                }
                // No position is sent; the pick ends with @GO.
                stmt[i++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0} IDEND @GO", this.id);
                stmt[i++] = ";@JVEND";

                // Visibility restore and id refresh as elsewhere.
                bool visable = this.getInf().visi;
                sxcom.exec(stmt, true);

                SxEntSeg[] segs = sxcom.getEntSegList();
                if (segs != null)
                {
                    this.id = segs[0].id;
                    this.prmno = segs[0].prmno;
                    this.type = segs[0].type;
                }
                if (!visable)
                {
                    this.setVisible(false);
                }
            }
            catch (SxException sxe)
            {
                SxException.writeLog(sxe);
                throw sxe;
            }
            catch (NullReferenceException)
            {
                throw SxException.createException(SxException.EXNO_ILLEGAL_PARAM);
            }
            catch (Exception ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Adds a leader line to a DLIN segment at pnt. mode true sends WBAS and false sends WHOR.
        /// Any other segment type gets EXNO_NOT_DIM. A null pnt ends as EXNO_ILLEGAL_PARAM.
        /// </summary>
        public void addDimLeaderLine( bool mode, SxPos pnt)
        {
            try
            {
                if (SxSys.isViewer() == SxSys.TRUE && SxSys.check_viewer)
                {
                    throw SxException.createException(SxException.EXNO_CANNOT_OPE_VIEWER);
                }

                SxCom sxcom = SxSys.getSxCom();
                string[] stmt = new string[20];
                int i = 0;

                switch (this.type)
                {
                    case SEGTYPE_DLIN:  //引出し線
                        if (mode)
                        {
                            stmt[i++] = ";CHGDM2;CLOC;LIN;WBAS";
                        }
                        else
                        {
                            stmt[i++] = ";CHGDM2;CLOC;LIN;WHOR";
                        }
                        break;
                    default:
                        throw SxException.createException(SxException.EXNO_NOT_DIM);
                }
                // The pick is followed by the position with eight decimals and a trailing comma.
                stmt[i++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0} IDEND", this.id);
                stmt[i++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},", pnt.x, pnt.y, pnt.z);
                stmt[i++] = ";@JVEND";

                // Visibility restore and id refresh as elsewhere.
                bool visable = this.getInf().visi;

                sxcom.exec(stmt, true);

                SxEntSeg[] segs = sxcom.getEntSegList();
                if (segs != null)
                {
                    this.id = segs[0].id;
                    this.prmno = segs[0].prmno;
                    this.type = segs[0].type;
                }
                if (!visable)
                {
                    this.setVisible(false);
                }
                return;
            }
            catch (SxException sxe)
            {
                SxException.writeLog(sxe);
                throw sxe;
            }
            catch (NullReferenceException)
            {
                throw SxException.createException(SxException.EXNO_ILLEGAL_PARAM);
            }
            catch (Exception ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
        }//寸法:引出し線追加

        /// <summary>
        /// Adds a leader line to a label, balloon, weld symbol, special mark or tolerance. The
        /// script is built in this order: the command path with an arrow code, or the tolerance
        /// mode tokens; the start point, snapped onto obj when one is given; the bend points; a
        /// closing element that picks this segment; and the terminator. A null opt or lead_pnt ends
        /// as EXNO_ILLEGAL_PARAM.
        /// </summary>
        public void addDimLeaderLine(object obj, SxPos lead_pnt, SxPos[] bend_pntlist, SxOptLeaderLine opt)
        {
            try
            {
                if (SxSys.isViewer() == SxSys.TRUE && SxSys.check_viewer)
                {
                    throw SxException.createException(SxException.EXNO_CANNOT_OPE_VIEWER);
                }

                SxCom sxcom = SxSys.getSxCom();
                string[] stmt = new string[100];
                int i = 0;

                // opt.arrow_type indexes this table: 0 NMK, 1 SBAR, 2 BAR, 3 DOT. A value outside
                // 0 to 3 is replaced by SxOptLeaderLine.ARROW_BAR in opt before it is used.
                string[] code = { "NMK", "SBAR", "BAR", "DOT" };
                if (opt.arrow_type < 0 || opt.arrow_type >= code.Length)
                {
                    opt.arrow_type = SxOptLeaderLine.ARROW_BAR;
                }

                // LBL, BALL, WELD and SMARK send their own LIN path followed by the arrow code.
                // GTOL sends frame-or-datum and standard-or-dimension tokens instead and ignores
                // arrow_type.
                switch (this.type)
                {
                    case SEGTYPE_LBL:  //注記
                        stmt[i++] = ";LABEL;LIN;ADD";
                        stmt[i++] = string.Format(CultureInfo.InvariantCulture, ";{0}", code[opt.arrow_type]);
                        break;
                    case SEGTYPE_BALL:   //バルーン
                        stmt[i++] = ";BALOON;LIN;AARW";
                        stmt[i++] = string.Format(CultureInfo.InvariantCulture, ";{0}", code[opt.arrow_type]);
                        break;
                    case SEGTYPE_WELD:  //溶接記号
                        stmt[i++] = ";WELD;LIN;ADD";
                        stmt[i++] = string.Format(CultureInfo.InvariantCulture, ";{0}", code[opt.arrow_type]);
                        break;
                    case SEGTYPE_SMARK:  //特記事項
                        stmt[i++] = ";NSMARK;LIN;ADD";
                        stmt[i++] = string.Format(CultureInfo.InvariantCulture, ";{0}", code[opt.arrow_type]);
                        break;
                    case SEGTYPE_GTOL:  //幾何公差
                        stmt[i++] = ";GEOTOL;LIN;ADD";
                        // mode_arrow chooses AFRM (true) or ADAT (false). mode_standard chooses
                        // STA (true) or DIME (false).
                        if (opt.mode_arrow)
                        {
                            stmt[i++] = ";AFRM";
                        }
                        else
                        {
                            stmt[i++] = ";ADAT";
                        }
                        if (opt.mode_standard)
                        {
                            stmt[i++] = ";STA";
                        }
                        else
                        {
                            stmt[i++] = ";DIME";
                        }
                        break;
                    default:
                        throw SxException.createException(SxException.EXNO_NOT_DIM);
                }

                // The case labels match namespace-qualified type names, which is what
                // object.ToString returns unless a type overrides it. An obj of any other kind
                // gets EXNO_ILLEGAL_PARAM.
                if (obj != null)
                {
                    switch (obj.ToString())
                    {
                        case "sxnet.SxEdge":
                            {
                                // An edge target must be a 3D line, circle or arc, otherwise
                                // EXNO_NOT_DIM. lead_pnt is replaced by the point getOnPoint
                                // returns for the edge.
                                if (((SxEdge)obj).edge_type == SxGeom.TYPE_LINE3D || ((SxEdge)obj).edge_type == SxGeom.TYPE_CIRCLE3D || ((SxEdge)obj).edge_type == SxGeom.TYPE_ARC3D)
                                {
                                    lead_pnt = ((SxEdge)obj).getOnPoint(lead_pnt, false);
                                    // LBL, BALL, WELD and GTOL pick the edge as an entity with its
                                    // id, prmno, edgeno, csgsol and the point. SMARK sends only a
                                    // bare @HIT position.
                                    if (this.type == SEGTYPE_LBL || this.type == SEGTYPE_BALL || this.type == SEGTYPE_WELD || this.type == SEGTYPE_GTOL)
                                    {
                                        stmt[i++] = string.Format(CultureInfo.InvariantCulture, ";@ENT @PICKID ID {0:D} PNO {1} ENO {2} MID {3} P {4:F8} {5:F8} {6:F8} IDEND", ((SxEdge)obj).id, ((SxEdge)obj).prmno, ((SxEdge)obj).edgeno, ((SxEdge)obj).csgsol, lead_pnt.x, lead_pnt.y, lead_pnt.z);
                                    }
                                    else
                                    {
                                        stmt[i++] = string.Format(CultureInfo.InvariantCulture, "@HIT X {0:F8} Y {1:F8} Z {2:F8} ,", lead_pnt.x, lead_pnt.y, lead_pnt.z);
                                    }
                                }
                                else
                                {
                                    throw SxException.createException(SxException.EXNO_NOT_DIM);
                                }
                            }
                            break;
                        case "sxnet.SxEntSeg":
                            {
                                // A segment target must be LIN, CIR, ELP, POLY, ELPA or SPL. A
                                // tolerance accepts any segment type.
                                if (this.type == SEGTYPE_GTOL || ((SxEntSeg)obj).type == SxEntSeg.SEGTYPE_LIN || ((SxEntSeg)obj).type == SxEntSeg.SEGTYPE_CIR || ((SxEntSeg)obj).type == SxEntSeg.SEGTYPE_ELP || ((SxEntSeg)obj).type == SxEntSeg.SEGTYPE_POLY || ((SxEntSeg)obj).type == SxEntSeg.SEGTYPE_ELPA || ((SxEntSeg)obj).type == SxEntSeg.SEGTYPE_SPL )
                                {
                                    // getOnPoint is called with true here, while the edge case
                                    // passes false.
                                    lead_pnt = ((SxEntSeg)obj).getOnPoint(lead_pnt, true);
                                    // && binds tighter than ||, so this reads as (LBL or BALL,
                                    // with a LIN, CIR or POLY target) or WELD or GTOL. A label on
                                    // an ELP target therefore sends @HIT, a weld on an ELP target
                                    // sends an entity pick, and SMARK always sends @HIT.
                                    if ((this.type == SEGTYPE_LBL || this.type == SEGTYPE_BALL)
                                        && (((SxEntSeg)obj).type == SxEntSeg.SEGTYPE_LIN || ((SxEntSeg)obj).type == SxEntSeg.SEGTYPE_CIR || ((SxEntSeg)obj).type == SEGTYPE_POLY)
                                        || this.type == SEGTYPE_WELD || this.type == SEGTYPE_GTOL)
                                    {
                                        stmt[i++] = string.Format(CultureInfo.InvariantCulture, ";@ENT @PICKID ID {0:D} P {1:F8} {2:F8} {3:F8} IDEND", ((SxEntSeg)obj).id, lead_pnt.x, lead_pnt.y, lead_pnt.z);
                                    }
                                    else
                                    {
                                        stmt[i++] = string.Format(CultureInfo.InvariantCulture, "@HIT X {0:F8} Y {1:F8} Z {2:F8} ,", lead_pnt.x, lead_pnt.y, lead_pnt.z);
                                    }
                                }
                                else
                                {
                                    throw SxException.createException(SxException.EXNO_NOT_DIM);
                                }
                            }
                            break;
                        default:
                            throw SxException.createException(SxException.EXNO_ILLEGAL_PARAM);
                    }
                }
                else
                {
                    // Without a target, a tolerance is accepted only when mode_standard and
                    // mode_arrow are both true. The condition reduces to !(mode_standard &&
                    // mode_arrow), so standard true with arrow false raises EXNO_ILLEGAL_PARAM.
                    if (this.type == SxEntSeg.SEGTYPE_GTOL)
                    {
                        if (!opt.mode_standard || (opt.mode_standard && !opt.mode_arrow))
                        {
                            throw SxException.createException(SxException.EXNO_ILLEGAL_PARAM);
                        }
                    }
                    // With no target, the start point is sent as a plain position.
                    stmt[i++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8} ,", lead_pnt.x, lead_pnt.y, lead_pnt.z);
                }

                // Only GTOL sends more than one bend point. LBL, BALL and WELD send
                // bend_pntlist[0] only, and SMARK uses it below as the closing point. An empty
                // non-null array throws IndexOutOfRangeException, which is logged and rethrown. A
                // null first entry ends as EXNO_ILLEGAL_PARAM. At most 1 + 2 + 1 + 29 + 1 + 1 = 35
                // entries are filled, well within 100.
                if (bend_pntlist != null)
                {
                    switch (this.type)
                    {
                        case SxEntSeg.SEGTYPE_GTOL:
                            {
                                // At most 29 bend points are sent for a tolerance. Null entries
                                // are skipped, so the loop takes the first 29 slots and not the
                                // first 29 points.
                                for (int j = 0; j < (bend_pntlist.Length > 29 ? 29 : bend_pntlist.Length); j++)
                                {
                                    if (bend_pntlist[j] != null)
                                    {
                                        stmt[i++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8} ,", bend_pntlist[j].x, bend_pntlist[j].y, bend_pntlist[j].z);
                                    }
                                }
                            }
                            break;
                        case (SxEntSeg.SEGTYPE_LBL):
                        case (SxEntSeg.SEGTYPE_BALL):
                        case (SxEntSeg.SEGTYPE_WELD):
                            {
                                stmt[i++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8} ,", bend_pntlist[0].x, bend_pntlist[0].y, bend_pntlist[0].z);
                            }
                            break;
                        default:
                            break;
                    }
                }

                // The closing element differs by type. LBL, BALL and WELD pick this segment by id
                // only. SMARK picks it at a point. GTOL sends @ON with the tolerance's own
                // reference point.
                switch (this.type)
                {
                    case SxEntSeg.SEGTYPE_LBL:
                    case SxEntSeg.SEGTYPE_BALL:
                    case SxEntSeg.SEGTYPE_WELD:
                        {
                            stmt[i++] = string.Format(CultureInfo.InvariantCulture, ";@ENT @PICKID ID {0:D} IDEND", this.id);
                        }
                        break;
                    case SxEntSeg.SEGTYPE_SMARK:
                        // With bend points given, the special mark is picked at the first bend
                        // point. Otherwise it is picked at the second point of its first existing
                        // leader line.
                        if (bend_pntlist != null)
                        {
                            stmt[i++] = string.Format(CultureInfo.InvariantCulture, ";@ENT @PICKID ID {0:D} P {1:F8} {2:F8} {3:F8} IDEND", this.id, bend_pntlist[0].x, bend_pntlist[0].y, bend_pntlist[0].z);
                        }
                        else
                        {
                            // The cast throws InvalidCastException for non-SxGeomSmark geometry. A
                            // missing lead_line, or one whose first line has fewer than two
                            // points, fails before exec.
                            SxPos pnt = ((SxGeomSmark)this.getGeom()).lead_line[0].pntlist[1];
                            stmt[i++] = string.Format(CultureInfo.InvariantCulture, ";@ENT @PICKID ID {0:D} P {1:F8} {2:F8} {3:F8} IDEND", this.id, pnt.x, pnt.y, pnt.z);
                        }
                        break;
                    case SxEntSeg.SEGTYPE_GTOL:
                        {
                            SxGeom geom_temp = this.getGeom();
                            // A GTOL segment whose geometry type is not SEGTYPE_NGTOL is rejected
                            // with EXNO_ILLEGAL_PARAM, after the earlier parts of the script were
                            // built but before anything is sent.
                            if (geom_temp.type != SxGeom.SEGTYPE_NGTOL)
                            {
                                throw SxException.createException(SxException.EXNO_ILLEGAL_PARAM);
                            }
                            SxGeomTol geom_tol = geom_temp as sxnet.SxGeomTol;
                            stmt[i++] = string.Format(CultureInfo.InvariantCulture, "@ON X {0:F8} Y {1:F8} Z {2:F8} ,", geom_tol.pnt.x, geom_tol.pnt.y, geom_tol.pnt.z);
                        }
                        break;
                    default:
                        break;
                }
                stmt[i++] = ";@JVEND";

                // Visibility restore and id refresh as elsewhere.
                bool visable = this.getInf().visi;
                sxcom.exec(stmt, true);

                SxEntSeg[] segs = sxcom.getEntSegList();
                if (segs != null)
                {
                    this.id = segs[0].id;
                    this.prmno = segs[0].prmno;
                    this.type = segs[0].type;
                }
                if (!visable)
                {
                    this.setVisible(false);
                }
            }
            catch (SxException sxe)
            {
                SxException.writeLog(sxe);
                throw sxe;
            }
            catch (NullReferenceException)
            {
                throw SxException.createException(SxException.EXNO_ILLEGAL_PARAM);
            }
            catch (Exception ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
        }//寸法:引出し線追加

        public void delDimLeaderLine()
        {
            try
            {
                if (SxSys.isViewer() == SxSys.TRUE && SxSys.check_viewer)
                {
                    throw SxException.createException(SxException.EXNO_CANNOT_OPE_VIEWER);
                }

                SxCom sxcom = SxSys.getSxCom();
                string[] stmt = new string[20];
                int i = 0;

                switch (this.type)
                {
                    case SxEntSeg.SEGTYPE_DLIN:  //引出し線
                        stmt[i++] = ";CHGDM2;CLOC;LIN;WRST";
                        break;
                    default:
                        throw SxException.createException(SxException.EXNO_NOT_DIM);
                }
                stmt[i++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0} IDEND @GO", this.id);
                stmt[i++] = ";@JVEND";

                // No NullReferenceException handler here; everything else follows the shared
                // pattern.
                bool visable = this.getInf().visi;
                sxcom.exec(stmt, true);

                SxEntSeg[] segs = sxcom.getEntSegList();
                if (segs != null)
                {
                    this.id = segs[0].id;
                    this.prmno = segs[0].prmno;
                    this.type = segs[0].type;
                }
                if (!visable)
                {
                    this.setVisible(false);
                }
            }
            catch (SxException sxe)
            {
                SxException.writeLog(sxe);
                throw sxe;
            }
            catch (Exception ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
        }//寸法:引出し線削除
        /// <summary>
        /// Deletes the leader line at zero-based index lead_line_no from this segment's geometry.
        /// Many cases return silently without sending anything, so a return does not mean a
        /// deletion happened: an index past the end, a missing leader array, a geometry of the
        /// wrong kind, or a leader line that the type keeps. A negative index gives
        /// EXNO_ILLEGAL_PARAM.
        /// </summary>
        public void delDimLeaderLine(int lead_line_no)
        {
            try
            {
                if (SxSys.isViewer() == SxSys.TRUE && SxSys.check_viewer)
                {
                    throw SxException.createException(SxException.EXNO_CANNOT_OPE_VIEWER);
                }

                SxCom sxcom = SxSys.getSxCom();
                string[] stmt = new string[20];
                // This initial SxPos is overwritten in every case that reaches exec.
                SxPos pnt = new SxPos();
                int i = 0;

                if (lead_line_no < 0)
                {
                    throw SxException.createException(SxException.EXNO_ILLEGAL_PARAM);
                }
                // This is the default path for LBL, BALL, WELD and GTOL. The SMARK case overwrites
                // it by resetting i.
                stmt[i++] = ";DRFEDT;LEADLIN;DARW";

                switch (this.type)
                {
                    case SxEntSeg.SEGTYPE_LBL:
                        {
                            SxGeomLabel geom = (SxGeomLabel)this.getGeom();
                            // A label's only leader line is kept: with one line the method
                            // returns. An index at or past the end also returns. A null lead_line
                            // throws here, and with no NullReferenceException handler it is logged
                            // and rethrown.
                            if (geom.lead_line.Length == 1)
                            {
                                return;
                            }
                            if (lead_line_no >= geom.lead_line.Length)
                            {
                                return;
                            }
                            // The leader is picked at its first point, together with this
                            // segment's id.
                            pnt = geom.lead_line[lead_line_no].pntlist[0];
                            stmt[i++] = string.Format(CultureInfo.InvariantCulture, "@ENT @PICKID ID {0:D} P {1:F8} {2:F8} {3:F8} IDEND", this.id, pnt.x, pnt.y, pnt.z);
                        }
                        break;
                    case SxEntSeg.SEGTYPE_BALL:
                        {
                            SxGeomBalloon geom = (SxGeomBalloon)this.getGeom();
                            // Unlike labels and welds, a balloon has no one-line check, so its
                            // only leader line can be targeted. A null lead_line returns without
                            // sending.
                            if (geom.lead_line == null)
                            {
                                return;
                            }
                            if (lead_line_no >= geom.lead_line.Length)
                            {
                                return;
                            }
                            pnt = geom.lead_line[lead_line_no].pntlist[0];
                            stmt[i++] = string.Format(CultureInfo.InvariantCulture, "@ENT @PICKID ID {0:D} P {1:F8} {2:F8} {3:F8} IDEND", this.id, pnt.x, pnt.y, pnt.z);
                        }
                        break;
                    case SxEntSeg.SEGTYPE_WELD:
                        {
                            SxGeom geom_temp = this.getGeom();
                            // A weld whose geometry type is not SEGTYPE_WELD returns silently. The
                            // single-leader check and the index check are combined below.
                            if (geom_temp.type != SxGeom.SEGTYPE_WELD)
                            {
                                return;
                            }
                            SxGeomWeld geom = (SxGeomWeld)geom_temp;

                            if (geom.lead_line == null)
                            {
                                return;
                            }
                            if (lead_line_no >= geom.lead_line.Length || geom.lead_line.Length == 1)
                            {
                                return;
                            }
                            pnt = geom.lead_line[lead_line_no].pntlist[0];
                            stmt[i++] = string.Format(CultureInfo.InvariantCulture, "@ENT @PICKID ID {0:D} P {1:F8} {2:F8} {3:F8} IDEND", this.id, pnt.x, pnt.y, pnt.z);
                        }
                        break;
                    case SxEntSeg.SEGTYPE_GTOL:
                        {
                            SxGeom geom_temp = this.getGeom();
                            // A tolerance needs SEGTYPE_NGTOL geometry; otherwise the method
                            // returns. There is no single-leader check, so its only leader line
                            // can be targeted.
                            if (geom_temp.type != SxGeom.SEGTYPE_NGTOL)
                            {
                                return;
                            }
                            SxGeomTol geom = (SxGeomTol)geom_temp;
                            if (geom.lead_line == null)
                            {
                                return;
                            }
                            if (lead_line_no >= geom.lead_line.Length )
                            {
                                return;
                            }
                            pnt = geom.lead_line[lead_line_no].pntlist[0];
                            stmt[i++] = string.Format(CultureInfo.InvariantCulture, "@ENT @PICKID ID {0:D} P {1:F8} {2:F8} {3:F8} IDEND", this.id, pnt.x, pnt.y, pnt.z);
                        }
                        break;
                    case SxEntSeg.SEGTYPE_SMARK:
                        {
                            if (lead_line_no == 0)
                            {
                                return;
                            }
                            SxGeomSmark geom = (SxGeomSmark)this.getGeom();
                            if (geom.lead_line == null)
                            {
                                return;
                            }
                            if (lead_line_no >= geom.lead_line.Length )
                            {
                                return;
                            }
                            // A special mark needs its window, because the pick below addresses it
                            // by window pdno. A null window gives EXNO_NOT_DIM.
                            SxWindow win = this.getWindow();
                            if (win == null)
                            {
                                throw SxException.createException(SxException.EXNO_NOT_DIM);
                            }

                            // Resetting i overwrites the DRFEDT path, so the special-mark script
                            // starts with ";NSMARK;LIN;DEL".
                            i = 0;
                            stmt[i++] = ";NSMARK;LIN;DEL";
                            pnt = new SxPos();
                            // The pick point is the midpoint of the leader's first two points. For
                            // example, (0,0,0) and (10,4,0) give (5,2,0).
                            pnt.x = (geom.lead_line[lead_line_no].pntlist[0].x + geom.lead_line[lead_line_no].pntlist[1].x) / 2.0;
                            pnt.y = (geom.lead_line[lead_line_no].pntlist[0].y + geom.lead_line[lead_line_no].pntlist[1].y) / 2.0;
                            pnt.z = (geom.lead_line[lead_line_no].pntlist[0].z + geom.lead_line[lead_line_no].pntlist[1].z) / 2.0;

                            // This pick names the window's pdno and uses six decimals, not the
                            // eight used in the other picks.
                            stmt[i++] = string.Format(CultureInfo.InvariantCulture, "@ENT S {0} X {1:F6} Y {2:F6} Z {3:F6} ,", win.pdno, pnt.x, pnt.y, pnt.z); ;
                        }
                        break;
                    default:
                        throw SxException.createException(SxException.EXNO_NOT_DIM);
                }
                // Every case that reaches here has exactly two entries, the path and the pick,
                // before the terminator.
                stmt[i++] = ";@JVEND";

                // Visibility is read only after the early returns, so a silent return never sends
                // a command and leaves id, prmno and type as they were.
                bool visable = this.getInf().visi;
                sxcom.exec(stmt, true);

                SxEntSeg[] segs = sxcom.getEntSegList();
                if (segs != null)
                {
                    this.id = segs[0].id;
                    this.prmno = segs[0].prmno;
                    this.type = segs[0].type;
                }
                if (!visable)
                {
                    this.setVisible(false);
                }
            }
            catch (SxException sxe)
            {
                SxException.writeLog(sxe);
                throw sxe;
            }
            catch (Exception ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
        }//寸法:引出し線削除
    }

}
