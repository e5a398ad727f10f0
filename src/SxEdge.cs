/*
 * Names an edge by id, prmno, edgeno and csgsol, and answers queries about it. Each query builds
 * an array of text commands, sends it through the SxCom returned by SxSys.getSxCom, and reads the
 * reply with the matching SxCom getter. The static list methods send one line per non-null edge
 * between a header and a trailer. They then map the batched replies back onto the input positions,
 * using either ownership checks or per-edge counts. Several queries refuse to run in viewer mode.
 * Failures are logged through SxException.writeLog and rethrown, except that the two batch methods
 * replace a NullReferenceException with the exception for code 3.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace sxnet
{
    public class SxEdge
    {
        /// <summary>
        /// id, prmno, edgeno and csgsol together identify the edge in every command and in isEqual.
        /// </summary>
        internal int id;
        internal int prmno;
        internal int edgeno;
        internal int csgsol;
        /// <summary>
        /// Copied into the segment info by getEntSeg; it plays no part in equality.
        /// </summary>
        internal int type;
        /// <summary>
        /// isValid compares this value with the type of the geometry returned for the edge.
        /// </summary>
        internal int edge_type;

        /// <summary>
        /// All identifiers start at zero; the constructor is internal, so only code in this
        /// assembly creates edges.
        /// </summary>
        internal SxEdge()
        {
            id = 0;
            prmno = 0;
            edgeno = 0;
            csgsol = 0;
            type = 0;
            edge_type = 0;
        }
        /// <summary>
        /// Copies all six fields, including type and edge_type, which isEqual ignores.
        /// </summary>
        internal SxEdge(SxEdge edge)
        {
            id = edge.id;
            prmno = edge.prmno;
            edgeno = edge.edgeno;
            csgsol = edge.csgsol;
            type = edge.type;
            edge_type = edge.edge_type;
        }
        /// <summary>
        /// 指定したエッジと等しいかどうか
        /// </summary>
        /// <param name="edge"></param>
        /// <returns></returns>
        public Boolean isEqual(SxEdge edge)
        {
            // A null argument always compares unequal.
            if (edge != null)
            {
                // Only the four identifiers are compared; two edges that differ only in type or
                // edge_type count as equal.
                if (id == edge.id && prmno == edge.prmno
                        && edgeno == edge.edgeno && csgsol == edge.csgsol)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 形状( JVGEOM )の取得
        /// </summary>
        /// <returns></returns>
        /// <exception cref="SxException"></exception>
        public SxGeom getGeom()
        {
            try
            {
                // The array has 20 slots, but only three are filled below.
                string[] cmnd = new string[20];
                SxCom com = SxSys.getSxCom();
                int cnt = 0;
                SxSys.clear_str(cmnd);
                cmnd[cnt++] = ";JVGEOM";
                // The identifiers are sent in the order id, prmno, edgeno, csgsol, formatted with
                // the invariant culture so the current locale cannot change the digits.
                cmnd[cnt++] = string.Format(CultureInfo.InvariantCulture, ".ENTID {0} .PRMNO {1} .EDGENO {2} .CSGSOL {3} :", this.id, this.prmno, this.edgeno, this.csgsol);
                cmnd[cnt++] = ";@JVEND";
                // The second argument is false here, whereas the batch mass and face queries pass
                // true.
                com.exec(cmnd, false);
                return com.getGeomEdge();
            }
            catch (SxException ex)
            {
                // The error is logged here, and the caller still receives the same exception
                // object.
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
        /// 指定したエッジリストの形状( JVGEOM )の取得
        /// </summary>
        /// <param name="edgelist"></param>
        /// <returns></returns>
        /// <exception cref="SxException"></exception>
        public static SxGeom[] getGeomList(SxEdge[] edgelist)
        {
            try
            {
                // Null input returns null rather than an empty array.
                if (edgelist != null)
                {
                    // Length + 5 leaves room for the header, one line per edge and the trailer.
                    // Null edges add no line, so the trailer moves up and the slots after it stay
                    // unfilled.
                    string[] cmnd = new string[edgelist.Length + 5];
                    SxCom com = SxSys.getSxCom();
                    int cnt = 0;
                    cmnd[cnt++] = ";JVGEO2";
                    for (int i = 0; i < edgelist.Length; i++)
                    {
                        if (edgelist[i] != null)
                        {
                            cmnd[cnt++] = string.Format(CultureInfo.InvariantCulture, ".ENTID {0} .PRMNO {1} .EDGENO {2} .CSGSOL {3} :", edgelist[i].id, edgelist[i].prmno, edgelist[i].edgeno, edgelist[i].csgsol);
                        }
                    }
                    // The trailer follows the last edge line directly, wherever that falls in the
                    // array.
                    cmnd[cnt++] = ";@GO;@JVEND";
                    com.exec(cmnd, false);
                    SxGeom[] list = com.getGeomList();
                    // The result keeps the input length, so index i always corresponds to
                    // edgelist[i].
                    SxGeom[] retu_list = new SxGeom[edgelist.Length];
                    cnt = 0;
                    // Replies are matched in order: cnt advances only when list[cnt] belongs to
                    // edgelist[i], and otherwise that input slot gets null. Example: for inputs A,
                    // B, C with replies [gA, gC], i=0 takes gA (cnt=1). At i=1, gC does not belong
                    // to B, so slot 1 is null. At i=2, gC belongs to C, so slot 2 takes it
                    // (cnt=2). The result is [gA, null, gC].
                    for (int i = 0; i < edgelist.Length && list != null; i++)
                    {
                        if (list[cnt].isOwner(edgelist[i]))
                        {
                            retu_list[i] = list[cnt++];
                        }
                        else
                        {
                            retu_list[i] = null;
                            continue;
                        }
                        // The loop stops once every reply is consumed, so any remaining inputs
                        // stay null and list is never read past its end.
                        if (cnt >= list.Length)
                        {
                            break;
                        }
                    }
                    return retu_list;
                }
                return null;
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
        /// エッジの端点座標を取得
        /// </summary>
        /// <returns></returns>
        public SxPos[] getEndPoints()
        {
            try
            {
                // The exception for code 33 is thrown only when isViewer returns 1 and
                // check_viewer is set; either condition alone lets the query run.
                if (SxSys.isViewer() == 1 && SxSys.check_viewer)
                { throw SxException.createException(33); }

                SxCom com = SxSys.getSxCom();
                string[] cmnd = new string[2];
                // In this command csgsol fills the .DSPID field and edgeno comes last, an order
                // that differs from the JVGEOM and JVVEC commands.
                cmnd[0] = string.Format(CultureInfo.InvariantCulture, ";JVUENT .KIND 5 .ENTID {0} .PRMNO {1} .DSPID {2} .EDGENO {3}", id, prmno, csgsol, edgeno);
                cmnd[1] = ";@JVEND";
                com.exec(cmnd, false);
                // The reply is read as a list of positions.
                return com.getPosList();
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
        /// エッジの中点座標を取得
        /// </summary>
        /// <returns></returns>
        public SxPos getMiddlePoint()
        {
            try
            {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer)
                { throw SxException.createException(33); }

                SxCom com = SxSys.getSxCom();
                string[] cmnd = new string[2];
                // The command matches getEndPoints except for KIND 8, and the reply is read as a
                // single position.
                cmnd[0] = string.Format(CultureInfo.InvariantCulture, ";JVUENT .KIND 8 .ENTID {0} .PRMNO {1} .DSPID {2} .EDGENO {3}", id, prmno, csgsol, edgeno);
                cmnd[1] = ";@JVEND";
                com.exec(cmnd, false);
                return com.getPos();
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
        /// 指定した座標値に最も近いエッジ上の座標値を取得
        /// </summary>
        /// <param name="pnt"></param>
        /// <param name="real"></param>
        /// <returns></returns>
        public SxPos getOnPoint(SxPos pnt, bool real)
        {
            try
            {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer)
                { throw SxException.createException(33); }

                SxCom com = SxSys.getSxCom();
                string[] cmnd = new string[3];
                // real selects KIND 0, otherwise KIND 1. eval sends the same KIND 1 command but
                // reads the reply as a vector.
                if (real)
                {
                    cmnd[0] = ";JVVEC .KIND 0 ";
                }
                else
                {
                    cmnd[0] = ";JVVEC .KIND 1 ";
                }
                cmnd[0] += string.Format(CultureInfo.InvariantCulture, ".ENTID {0} .PRMNO {1} .EDGENO {2} .CSGSOL {3}", id, prmno, edgeno, csgsol);
                // Coordinates are written with 8 decimal places using the invariant culture's number
                // format.
                cmnd[1] = string.Format(CultureInfo.InvariantCulture, ".PX {0:F8} .PY {1:F8} .PZ {2:F8} :", pnt.x, pnt.y, pnt.z);
                cmnd[2] = ";@JVEND";
                com.exec(cmnd, false);
                // The reply is read as a single position.
                return com.getPos();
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
        /// エッジの長さを取得
        /// </summary>
        /// <returns></returns>
        public SxInfMass getMass()
        {
            try
            {
                // Like getGeom and getFaceList, this query runs without the viewer-mode check.
                SxCom com = SxSys.getSxCom();
                string[] cmnd = new string[2];
                // KIND 7 uses the same field order as getEndPoints, and the reply is read as an
                // SxInfMass.
                cmnd[0] = string.Format(CultureInfo.InvariantCulture, ";JVUENT .KIND 7 .ENTID {0} .PRMNO {1} .DSPID {2} .EDGENO {3} :", id, prmno, csgsol, edgeno);
                cmnd[1] = ";@JVEND";
                com.exec(cmnd, false);
                return com.getInfMass();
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
        /// 指定したエッジリストのエッジ長さを取得
        /// </summary>
        /// <param name="edgelist"></param>
        /// <returns></returns>
        public static SxInfMass[] getMassList(SxEdge[] edgelist)
        {
            try
            {
                if (edgelist == null)
                { return null; }
                // The result array is allocated before anything is sent, so slots for null or
                // unmatched edges stay null.
                SxInfMass[] retu_list = new SxInfMass[edgelist.Length];
                SxCom com = SxSys.getSxCom();
                string[] cmnd = new string[edgelist.Length + 5];
                int count = 0;
                cmnd[count++] = ";JVUEN2";
                for (int i = 0; i < edgelist.Length; i++)
                {
                    if (edgelist[i] != null)
                    {
                        cmnd[count++] = string.Format(CultureInfo.InvariantCulture, ".KIND 7 .ENTID {0} .PRMNO {1} .DSPID {2} .EDGENO {3} :", edgelist[i].id, edgelist[i].prmno, edgelist[i].csgsol, edgelist[i].edgeno);
                    }
                }
                // count > 1 means at least one edge line follows the header. When every edge is
                // null, nothing is sent and an array of nulls is returned.
                if (count > 1)
                {
                    cmnd[count++] = ";@GO;@JVEND";
                    com.exec(cmnd, true);
                    SxInfMass[] list = com.getInfMassList();
                    count = 0;
                    // The alignment works as in getGeomList: a reply is taken only when it belongs
                    // to the current edge. An unmatched slot is skipped and keeps its default
                    // null.
                    for (int i = 0; i < edgelist.Length && list != null; i++)
                    {
                        if (list[count].isOwner(edgelist[i]))
                        {
                            retu_list[i] = list[count++];
                        }
                        else
                        {
                            continue;
                        }
                        if (count >= list.Length)
                        {
                            break;
                        }
                    }
                }
                return retu_list;
            }
            catch (SxException ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
            catch (NullReferenceException)
            {
                // Any NullReferenceException raised while building the result is replaced by the
                // exception for code 3, and is not logged.
                throw SxException.createException(3);
            }
            catch (Exception ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
        }

        /// <summary>
        /// 線分・円弧・スプラインエッジ上の指定座標におけるベクトルを求める
        /// </summary>
        /// <param name="pnt"></param>
        /// <returns></returns>
        public SxVec eval(SxPos pnt)
        {
            try
            {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer)
                { throw SxException.createException(33); }

                SxCom com = SxSys.getSxCom();
                string[] cmnd = new string[3];
                // This is always KIND 1, the same command getOnPoint sends when real is false;
                // only the reply reader differs.
                cmnd[0] = ";JVVEC .KIND 1 ";
                cmnd[0] += string.Format(CultureInfo.InvariantCulture, ".ENTID {0} .PRMNO {1} .EDGENO {2} .CSGSOL {3}",
                                                id, prmno, edgeno, csgsol);
                cmnd[1] = string.Format(CultureInfo.InvariantCulture, ".PX {0:F8} .PY {1:F8} .PZ {2:F8} :", pnt.x, pnt.y, pnt.z);
                cmnd[2] = ";@JVEND";
                com.exec(cmnd, false);
                // The reply is read as a vector.
                return com.getVec();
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
        /// エッジを共有する面リストを取得
        /// </summary>
        public SxFace[] getFaceList()
        {
            try
            {
                SxCom com = SxSys.getSxCom();
                string[] cmnd = new string[2];
                // The GXDMY command is placed ahead of the KIND 3 query in the same string.
                cmnd[0] = string.Format(CultureInfo.InvariantCulture, ";GXDMY;JVUENT .KIND 3 .ENTID {0} .PRMNO {1} .DSPID {2} .EDGENO {3} :", id, prmno, csgsol, edgeno);
                cmnd[1] = ";@JVEND";
                com.exec(cmnd, false);
                return com.getFaceList();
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
        /// エッジリストの各エッジを共有する面リストを取得
        /// </summary>
        /// <param name="edgelist"></param>
        /// <returns></returns>
        public static SxFace[][] getFaceList(SxEdge[] edgelist)
        {
            try
            {
                if (edgelist == null)
                { return null; }
                // The result is jagged: one face array, or null, per input edge.
                SxFace[][] retu_list = new SxFace[edgelist.Length][];
                string[] cmnd = new string[edgelist.Length + 5];
                SxCom com = SxSys.getSxCom();
                int count = 0;
                cmnd[count++] = ";JVUEN2";
                for (int i = 0; i < edgelist.Length; i++)
                {
                    if (edgelist[i] != null)
                    {
                        cmnd[count++] = string.Format(CultureInfo.InvariantCulture, ".KIND 3 .ENTID {0} .PRMNO {1} .DSPID {2} .EDGENO {3} :", edgelist[i].id, edgelist[i].prmno, edgelist[i].csgsol, edgelist[i].edgeno);
                    }
                }
                if (count > 1)
                {
                    cmnd[count++] = ";@GO;@JVEND";
                    com.exec(cmnd, true);
                    // Faces for all edges come back as one flat list, and clist gives how many
                    // belong to each edge sent, so the flat list is cut by running counts.
                    SxFace[] list = com.getFaceList();
                    int[] clist = com.getIntList();
                    System.Collections.Generic.List<SxFace> mlist = new System.Collections.Generic.List<SxFace>();
                    // Without a face list, every slot stays null.
                    if (list != null)
                    {
                        count = 0;
                        // clist holds one count per non-null edge, in the order the edges were
                        // sent, so it is read with its own cursor k.
                        int k = 0;
                        for (int i = 0; i < edgelist.Length && k < clist.Length; i++)
                        {
                            // A null edge consumes no count, and an edge whose count is zero gets
                            // null rather than an empty array. Example: edges A, null, B with
                            // counts [2, 1] and faces [f1, f2, f3] give [[f1, f2], null, [f3]].
                            if (edgelist[i] != null && clist[k++] != 0)
                            {
                                for (int j = 0; j < clist[k - 1]; j++)
                                {
                                    mlist.Add(list[count++]);
                                }
                                // mlist is reused for every edge, so it is cleared after each
                                // copy.
                                retu_list[i] = mlist.ToArray();
                                mlist.Clear();
                            }
                            else
                            {
                                retu_list[i] = null;
                            }
                        }
                    }
                }
                return retu_list;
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
        }

        /// <summary>
        /// エッジのセグメント情報を取得
        /// </summary>
        /// <returns>エッジのセグメント情報</returns>
        public SxEntSeg getEntSeg()
        {
            // Built locally without sending a command. edgeno and csgsol are not carried over, and
            // is3d is always true.
            SxEntSeg seg = new SxEntSeg();
            seg.id = id;
            seg.type = type;
            seg.prmno = prmno;
            seg.is3d = true;
            return seg;
        }

        /// <summary>
        /// エッジが有効かどうかを確認する
        /// </summary>
        /// <returns></returns>
        public bool isValid()
        {
            // The edge is valid only when getGeom returns a geometry whose type equals edge_type.
            // Any exception yields false instead of propagating, although getGeom has already
            // logged it.
            bool b = false;
            try
            {
                SxGeom geom = getGeom();
                if (geom != null)
                {
                    if (geom.type == edge_type)
                    {
                        b = true;
                    }
                }
            }
            catch (Exception)
            {
                b = false;
            }
            return b;
        }
    }
}
