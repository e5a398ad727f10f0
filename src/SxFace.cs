/*
 * Represents one face of a model by four numbers (id, prmno, faceno, csgsol) and turns each query
 * or change on it into a short command script run through the shared SxCom object from
 * SxSys.getSxCom(). Most methods fill a string array with a command line carrying the face's
 * numbers, close it with ;@JVEND, call exec, and only then call the matching SxCom getter to get
 * the result. The static list variants put many faces into one script and then line the replies up
 * with the input array. Most failures are logged through SxException.writeLog and rethrown. Some
 * calls refuse to run when SxSys reports viewer mode.
 */
using System;
using System.Globalization;

namespace sxnet
{
    /**
     * <summary>Face class</summary>
     */
    public class SxFace
    {
        /// <summary>
        /// id, prmno, faceno and csgsol together identify the face: isEqual compares them, and they
        /// are the values placed in every command this class sends.
        /// </summary>
        internal int id;
        internal int prmno;
        internal int faceno;
        /// <summary>
        /// csgsol is sent as .CSGSOL in JVGEOM and JVVEC lines, as .DSPID in JVUENT and JVUEN2
        /// lines, and as MID in the pick line of setColor.
        /// </summary>
        internal int csgsol;
        /// <summary>
        /// type is copied into the SxEntSeg built by getEntSeg and plays no part in isEqual.
        /// </summary>
        internal int type;
        /// <summary>
        /// face_type is the geometry type that isValid expects getGeom to report for this face.
        /// </summary>
        internal int face_type;

        /**
         * <summary>Create new Face object</summary>
         */
        internal SxFace()
        {
            // Every field starts at 0, and the constructor is internal, so code outside the
            // library cannot create a face this way.
            id = 0;
            prmno = 0;
            faceno = 0;
            csgsol = 0;
            type = 0;
            face_type = 0;
        }

        /**
         * <summary>create copy of Face object</summary>
         */
        internal SxFace( SxFace face )
        {
            // All six fields are copied, so the copy passes isEqual against the source and also
            // keeps its type and face_type.
            id = face.id;
            prmno = face.prmno;
            faceno = face.faceno;
            csgsol = face.csgsol;
            type = face.type;
            face_type = face.face_type;
        }

        /**
         * <summary>compare between faces</summary>
         */
        public bool isEqual( SxFace face )
        {
            // Only the four identifying numbers are compared, so type and face_type are ignored,
            // and a null argument gives false.
            if (face != null &&
                this.id == face.id && this.faceno == face.faceno && this.prmno == face.prmno && this.csgsol == face.csgsol)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /**
         * <summary>Get face information</summary>
         */
        public SxGeom getGeom()
        {
            try
            {
                // Twenty slots are allocated and passed to SxSys.clear_str before filling, though
                // the script uses only the first three.
                string[] command = new string[20];
                SxCom sxcom = SxSys.getSxCom();
                int cnt = 0;
                SxSys.clear_str( command );
                command[cnt++] = ";JVGEOM";
                command[cnt++] = string.Format( CultureInfo.InvariantCulture, ".ENTID {0} .PRMNO {1} .FACENO {2} .CSGSOL {3} :", id, prmno, faceno, csgsol );
                command[cnt++] = ";@JVEND";
                // getGeomFace is called only after exec has run the script. Both catch blocks
                // below log and then rethrow, the same pattern most methods in this class use.
                sxcom.exec( command, false );
                return sxcom.getGeomFace();
            }
            catch (SxException ex)
            {
                SxException.writeLog( ex );
                throw ex;
            }
            catch (Exception ex2)
            {
                SxException.writeLog( ex2 );
                throw ex2;
            }
        }


        /**
         * <summary>Get face informations of faces</summary>
         */
        public static SxGeom[] getGeomList( SxFace[] facelist )
        {
            try
            {
                // A null list gives null rather than an empty array, while null entries inside the
                // list are skipped when the script is built.
                if (facelist == null)
                {
                    return null;
                }
                // The array has room for one line per face plus the opening and closing lines, and
                // any unused slots stay null.
                string[] command = new string[facelist.Length + 5];
                SxCom sxcom = SxSys.getSxCom();
                int cnt = 0;
                command[cnt++] = ";JVGEO2";
                for (int i = 0; i < facelist.Length; i++)
                {
                    if (facelist[i] != null)
                    {
                        command[cnt++] =
                            string.Format( CultureInfo.InvariantCulture, ".ENTID {0} .PRMNO {1} .FACENO {2} .CSGSOL {3} :",
                                           facelist[i].id, facelist[i].prmno, facelist[i].faceno, facelist[i].csgsol );
                    }
                }
                // Unlike the single-face getGeom, the batch script puts ;@GO before ;@JVEND.
                command[cnt++] = ";@GO;@JVEND";
                sxcom.exec( command, false );
                SxGeom[] geomlist = sxcom.getGeomList();
                // The result has one slot per input face, so a caller can index it the same way as
                // facelist.
                SxGeom[] geoms = new SxGeom[facelist.Length];
                cnt = 0;
                // Replies are matched to faces in order with a single cursor cnt into geomlist. A
                // face takes the next reply only when isOwner accepts it; otherwise it gets null
                // and the cursor stays put. Example: faces A, B, C with replies gA, gC. A matches
                // (cnt 1), gC does not own B so B gets null, C matches (cnt 2), and the loop
                // stops, giving gA, null, gC. A null geomlist skips the loop and leaves every slot
                // null.
                for (int i = 0; i < facelist.Length && geomlist != null; i++)
                {
                    if (geomlist[cnt].isOwner( facelist[i] ))
                    {
                        geoms[i] = geomlist[cnt++];
                        if (cnt >= geomlist.Length)
                        {
                            // Once all replies are used the loop ends, and the remaining slots
                            // keep their default null.
                            break;
                        }
                    }
                    else
                    {
                        geoms[i] = null;
                    }
                }
                return geoms;
            }
            catch (SxException ex)
            {
                SxException.writeLog( ex );
                throw ex;
            }
            catch (Exception ex2)
            {
                SxException.writeLog( ex2 );
                throw ex2;
            }
        }

        /**
         * <summary>Get edge list</summary>
         */
        public SxEdge[] getEdgeList()
        {
            try
            {
                SxCom sxcom = SxSys.getSxCom();
                string[] command = new string[2];
                // This is a KIND 4 JVUENT query prefixed with ;GXDMY, read back through
                // getEdgeList; csgsol goes in .DSPID and faceno comes last.
                command[0]
                    = string.Format(
                    CultureInfo.InvariantCulture, ";GXDMY;JVUENT .KIND 4 .ENTID {0} .PRMNO {1} .DSPID {2} .FACENO {3} :",
                    id, prmno, csgsol, faceno );
                command[1] = ";@JVEND";
                sxcom.exec( command, false );
                return sxcom.getEdgeList();
            }
            catch (SxException ex)
            {
                SxException.writeLog( ex );
                throw ex;
            }
            catch (Exception ex2)
            {
                SxException.writeLog( ex2 );
                throw ex2;
            }
        }


        /**
         * <summary>Get edge list</summary>
         */
        public static SxEdge[][] getEdgeList( SxFace[] facelist )
        {
            try
            {
                if (facelist == null)
                {
                    return null;
                }

                // There is one slot per input face, and a slot stays null unless its face receives
                // edges.
                SxEdge[][] s_edges = new SxEdge[facelist.Length][];
                string[] command = new string[facelist.Length + 5];
                SxCom sxcom = SxSys.getSxCom();
                int cnt = 0;
                command[cnt++] = ";JVUEN2";
                for (int i = 0; i < facelist.Length; i++)
                {
                    if (facelist[i] != null)
                    {
                        command[cnt++] = string.Format( CultureInfo.InvariantCulture, ".KIND 4 .ENTID {0} .PRMNO {1} .DSPID {2} .FACENO {3} :",
                                                        facelist[i].id, facelist[i].prmno, facelist[i].csgsol,
                                                        facelist[i].faceno );
                    }
                }
                // cnt - 1 is the number of face lines added. When no face is non-null, nothing is
                // sent and every slot stays null.
                if ((cnt - 1) > 0)
                {
                    command[cnt++] = ";@GO;@JVEND";
                    sxcom.exec( command, true );
                    SxEdge[] s_edgelist = sxcom.getEdgeList();
                    // cntlist is read after the edge list and supplies the per-face counts used to
                    // split s_edgelist.
                    int[] cntlist = sxcom.getIntList();

                    System.Collections.Generic.List<SxEdge> buf = new System.Collections.Generic.List<SxEdge>();

                    if (s_edgelist != null)
                    {
                        cnt = 0;
                        // cntlist holds one edge count per non-null face, in the order the faces
                        // were sent, so it is read with its own cursor k; s_edgelist holds all the
                        // edges back to back. For example, counts 3, 0, 2 give edges 0 to 2 to
                        // face 0, none to face 1 and edges 3 to 4 to face 2.
                        int k = 0;
                        for (int i = 0; i < facelist.Length && k < cntlist.Length; i++)
                        {
                            // A null face or a zero count yields null for that face, not an empty
                            // array.
                            if (facelist[i] != null && cntlist[k++] != 0)
                            {
                                for (int j = 0; j < cntlist[k - 1]; j++)
                                {
                                    buf.Add( s_edgelist[cnt++] );
                                }

                                // ToArray gives each face its own array, and Clear empties buf so
                                // that the next face starts with no edges.
                                s_edges[i] = buf.ToArray();
                                buf.Clear();
                            }
                            else
                            {
                                s_edges[i] = null;
                            }
                        }
                    }
                }
                return s_edges;
            }
            catch (SxException ex)
            {
                SxException.writeLog( ex );
                throw ex;
            }
            catch (NullReferenceException)
            {
                // Any null dereference in this method, such as a null cntlist, is reported as
                // SxException code 3 without being logged.
                throw SxException.createException( 3 );
            }
            catch (Exception ex2)
            {
                SxException.writeLog( ex2 );
                throw ex2;
            }
        }


        /**
         * <summary>Geting centerpoint</summary>
         */
        public SxPos getCenterPoint()
        {
            try
            {
                // In viewer mode, with check_viewer set, the call is refused with code 33 before
                // any command is sent. That exception is then logged and rethrown by the catch
                // below.
                if (sxnet.SxSys.isViewer() == 1 && sxnet.SxSys.check_viewer == true)
                {
                    throw SxException.createException( 33 );
                }

                SxCom sxcom = SxSys.getSxCom();
                string[] command = new string[2];
                // This is a KIND 8 JVUENT query on this face, read back with getPos.
                command[0]
                    = string.Format(
                    CultureInfo.InvariantCulture, ";JVUENT .KIND 8 .ENTID {0} .PRMNO {1} .DSPID {2} .FACENO {3}",
                    id, prmno, csgsol, faceno );
                command[1] = ";@JVEND";
                sxcom.exec( command, false );
                return sxcom.getPos();
            }
            catch (SxException ex)
            {
                SxException.writeLog( ex );
                throw ex;
            }
            catch (Exception ex2)
            {
                SxException.writeLog( ex2 );
                throw ex2;
            }
        }

        /**
         * <summary>Calculate intersection</summary>
         */
        public SxPos getOnPoint( SxPos pnt, bool real )
        {
            try
            {
                if (sxnet.SxSys.isViewer() == 1 && sxnet.SxSys.check_viewer == true)
                {
                    throw SxException.createException( 33 );
                }

                SxCom sxcom = SxSys.getSxCom();
                string[] command = new string[3];

                // real selects KIND 0 and false selects KIND 1. eval also sends a KIND 1 JVVEC
                // with a point, but reads its reply with getVec instead of getPos.
                if (real)
                {
                    command[0] = ";JVVEC .KIND 0 ";
                }
                else
                {
                    command[0] = ";JVVEC .KIND 1 ";
                }

                // The entity parameters and the point go on separate script lines, and the point
                // line ends with a colon.
                command[0] += string.Format( CultureInfo.InvariantCulture, ".ENTID {0} .PRMNO {1} .FACENO {2} .CSGSOL {3}", id, prmno, faceno, csgsol );
                // F8 writes each coordinate with eight decimals in the invariant culture's number
                // format.
                command[1] = string.Format( CultureInfo.InvariantCulture, ".PX {0:F8} .PY {1:F8} .PZ {2:F8} :", pnt.x, pnt.y, pnt.z );
                command[2] = ";@JVEND";
                sxcom.exec( command, false );
                return sxcom.getPos();
            }
            catch (SxException ex)
            {
                SxException.writeLog( ex );
                throw ex;
            }
            catch (Exception ex2)
            {
                SxException.writeLog( ex2 );
                throw ex2;
            }
        }

        /**
         * <summary>Get facecenter from Face</summary>
         */
        internal SxPos getOnPoint()
        {
            // This uses the same JVUENT pattern with KIND 16, takes no point from the caller and
            // does no viewer check; the result comes from getPos.
            try
            {
                SxCom sxcom = SxSys.getSxCom();
                string[] command = new string[2];
                command[0]
                    = string.Format(
                    CultureInfo.InvariantCulture, ";JVUENT .KIND 16 .ENTID {0} .PRMNO {1} .DSPID {2} .FACENO {3}",
                    id, prmno, csgsol, faceno );
                command[1] = ";@JVEND";
                sxcom.exec( command, false );
                return sxcom.getPos();
            }
            catch (SxException ex)
            {
                SxException.writeLog( ex );
                throw ex;
            }
            catch (Exception ex2)
            {
                SxException.writeLog( ex2 );
                throw ex2;
            }
        }


        /**
         * <summary>Get centerpoint and Normal vector</summary>
         */
        public SxInfMass getMass()
        {
            try
            {
                SxCom sxcom = SxSys.getSxCom();
                string[] command = new string[2];
                // This is a KIND 7 JVUENT query on this face, read back with getInfMass.
                command[0]
                    = string.Format(
                    CultureInfo.InvariantCulture, ";JVUENT .KIND 7 .ENTID {0} .PRMNO {1} .DSPID {2} .FACENO {3} :",
                    id, prmno, csgsol, faceno );
                command[1] = ";@JVEND";
                sxcom.exec( command, false );
                return sxcom.getInfMass();
            }
            catch (SxException ex)
            {
                SxException.writeLog( ex );
                throw ex;
            }
            catch (Exception ex2)
            {
                SxException.writeLog( ex2 );
                throw ex2;
            }
        }

        /**
         * <summary>Get centerpoint and Normal vector of faces</summary>
         */
        public static SxInfMass[] getMassList( SxFace[] facelist )
        {
            try
            {
                // A null list returns null. The script is built like the one in the static
                // getEdgeList, but with KIND 7.
                if (facelist == null)
                {
                    return null;
                }

                SxInfMass[] masslist = new SxInfMass[facelist.Length];
                SxCom sxcom = SxSys.getSxCom();
                string[] command = new string[facelist.Length + 5];
                int cnt = 0;
                command[cnt++] = ";JVUEN2";
                for (int i = 0; i < facelist.Length; i++)
                {
                    if (facelist[i] != null)
                    {
                        command[cnt++] = string.Format( CultureInfo.InvariantCulture, ".KIND 7 .ENTID {0} .PRMNO {1} .DSPID {2} .FACENO {3} :",
                                                        facelist[i].id, facelist[i].prmno, facelist[i].csgsol,
                                                        facelist[i].faceno );
                    }
                }
                // When no face is non-null, nothing is sent and every entry stays null.
                if ((cnt - 1) > 0)
                {
                    command[cnt++] = ";@GO;@JVEND";
                    sxcom.exec( command, true );
                    SxInfMass[] s_masses = sxcom.getInfMassList();

                    cnt = 0;
                    // Replies are paired with faces as in getGeomList: cnt advances only on an
                    // isOwner match. A face with no match is not assigned and keeps its default
                    // null.
                    for (int i = 0; i < facelist.Length && s_masses != null; i++)
                    {
                        if (s_masses[cnt].isOwner( facelist[i] ))
                        {
                            masslist[i] = s_masses[cnt++];
                            if (cnt >= s_masses.Length)
                            {
                                break;
                            }
                        }
                    }
                }
                return masslist;
            }
            catch (SxException ex)
            {
                SxException.writeLog( ex );
                throw ex;
            }
            catch (NullReferenceException)
            {
                // A null dereference in this method is reported as code 3 without logging.
                throw SxException.createException( 3 );
            }
            catch (Exception ex2)
            {
                SxException.writeLog( ex2 );
                throw ex2;
            }
        }

        /**
         * <summary>calculate evaluation of normalized vector vector</summary>
         */
        public SxVec eval( SxPos pnt )
        {
            try
            {
                // This is the same viewer-mode refusal with code 33 as in getCenterPoint.
                if (sxnet.SxSys.isViewer() == 1 && sxnet.SxSys.check_viewer == true)
                {
                    throw SxException.createException( 33 );
                }

                SxCom sxcom = SxSys.getSxCom();
                string[] command = new string[3];
                command[0] = ";JVVEC .KIND 1 ";
                command[0] += string.Format( CultureInfo.InvariantCulture, ".ENTID {0}, .PRMNO {1} .FACENO {2} .CSGSOL {3}", id, prmno, faceno, csgsol );
                // The point is written with eight decimals, as in getOnPoint.
                command[1] = string.Format( CultureInfo.InvariantCulture, ".PX {0:F8} .PY {1:F8} .PZ {2:F8} :", pnt.x, pnt.y, pnt.z );
                command[2] = ";@JVEND";
                sxcom.exec( command, false );
                return sxcom.getVec();
            }
            catch (SxException ex)
            {
                SxException.writeLog( ex );
                throw ex;
            }
            catch (Exception ex2)
            {
                SxException.writeLog( ex2 );
                throw ex2;
            }
        }

        /**
         * <summary>Get the color for face</summary>
         */
        public int getColor()
        {
            // color stays 0 when getIntList returns null, so a missing reply also yields 0.
            int color = 0;
            try
            {
                string[] mpg_query = new string[2];
                SxCom sxcom = SxSys.getSxCom();
                mpg_query[0]
                    = string.Format(
                    CultureInfo.InvariantCulture, ";JVUENT .KIND 13 .ENTID {0} .PRMNO {1} .DSPID {2} .FACENO {3} :", id, prmno,
                    csgsol, faceno );
                mpg_query[1] = ";@JVEND";
                sxcom.exec( mpg_query, false );
                int[] retint = sxcom.getIntList();
                if (retint != null)
                {
                    // Only the first integer of the reply is used.
                    color = retint[0];
                }
                return color;
            }
            catch (SxException ex)
            {
                SxException.writeLog( ex );
                throw ex;
            }
            catch (Exception ex2)
            {
                SxException.writeLog( ex2 );
                throw ex2;
            }
        }
        /**
         * <summary>Get the color for faces</summary>
         */
        public static int[] getColorList( SxFace[] face_list )
        {
            try
            {
                // Unlike the other list methods, a null list throws code 3 instead of returning
                // null.
                if (face_list == null)
                {
                    throw SxException.createException( 3 );
                }
                int cnt = 0;
                // The array holds one query line per face plus one closing line.
                string[] mpg_query = new string[face_list.Length + 1];
                SxCom sxcom = SxSys.getSxCom();
                for (int i = 0; i < face_list.Length; i++)
                {
                    // The first null entry ends the script, so faces after it are not queried and
                    // their result entries stay 0.
                    if (face_list[i] == null)
                    {
                        break;
                    }
                    // Each face gets its own full ;JVUENT .KIND 13 line, and a single ;@JVEND
                    // closes them all.
                    mpg_query[cnt++]
                        = string.Format(
                        CultureInfo.InvariantCulture, ";JVUENT .KIND 13 .ENTID {0} .PRMNO {1} .DSPID {2} .FACENO {3} :",
                        face_list[i].id, face_list[i].prmno,
                        face_list[i].csgsol, face_list[i].faceno );
                }
                mpg_query[cnt++] = ";@JVEND";
                sxcom.exec( mpg_query, false );
                int[] retint = sxcom.getIntList();
                // Replies are copied by position, not matched by owner. For three faces and a
                // reply of 5 and 7, the result is 5, 7, 0, and surplus reply values are dropped.
                int[] retcolors = new int[face_list.Length];
                for (int i = 0; i < retcolors.Length; i++)
                {
                    retcolors[i] = 0;
                }
                if (retint != null)
                {
                    for (int i = 0; i < retint.Length && i < retcolors.Length; i++)
                    {
                        retcolors[i] = retint[i];
                    }
                }
                return ( retcolors );
            }
            catch (SxException ex)
            {
                SxException.writeLog( ex );
                throw ex;
            }
            catch (Exception ex2)
            {
                SxException.writeLog( ex2 );
                throw ex2;
            }
        }


        /// <summary>
        /// Recolors this face through an attribute script. Unlike the query methods, it reads
        /// nothing back after exec.
        /// </summary>
        public void setColor( int color )
        {
            try
            {
                if (sxnet.SxSys.isViewer() == 1 && sxnet.SxSys.check_viewer == true)
                {
                    throw SxException.createException( 33 );
                }

                SxCom sxcom = SxSys.getSxCom();
                string[] command = new string[20];
                int cnt = 0;

                // Values outside 0 to 31 are rejected with code 3 before any command is built, so
                // for example -1 or 32 throws.
                if (color < 0 || color > 31)
                {
                    throw SxException.createException( 3 );
                }

                SxSys.clear_str( command );
                // 0 sends the NONCOL attribute change, while 1 to 31 are passed to ;FCLCHG, so 5
                // gives ;FCLCHG 5.
                if (color == 0)
                {
                    command[cnt++] = ";CHGATR;FACATR;NONCOL";
                }
                else
                {
                    command[cnt++] = string.Format( CultureInfo.InvariantCulture, ";FCLCHG {0}", color );
                }
                // The pick line names the face by ID (id), MID (csgsol), PNO (prmno) and FNO
                // (faceno), with {0:D} writing id as a plain integer.
                command[cnt++] = string.Format(
                    CultureInfo.InvariantCulture, "@ENT @PICKID ID {0:D} MID {1} PNO {2} FNO {3} IDEND",
                    id, csgsol, prmno, faceno );
                command[cnt++] = "@GO";
                command[cnt++] = ".SHORI / 0/";
                command[cnt++] = ";GXDMY;@JVEND";
                sxcom.exec( command, true );

            }
            catch (SxException ex)
            {
                // An SxException whose ircode[1] is 7222 is swallowed without logging, and the
                // method returns normally. Every other SxException, including those raised above,
                // is logged and rethrown.
                if (ex.ircode[1] != 7222)
                {
                    SxException.writeLog( ex );
                    throw ex;
                }
            }
            catch (Exception ex2)
            {
                SxException.writeLog( ex2 );
                throw ex2;
            }
        }

        /// <summary>
        /// Recolors every non-null face in one script: one attribute line, then one pick line per
        /// face, then the same closing lines as the instance setColor.
        /// </summary>
        public static void setColor( SxFace[] face, int color )
        {
            try
            {
                if (sxnet.SxSys.isViewer() == 1 && sxnet.SxSys.check_viewer == true)
                {
                    throw SxException.createException( 33 );
                }

                // A null array throws code 3. This is checked after the viewer test and before the
                // color range.
                if (face == null)
                {
                    throw SxException.createException( 3 );
                }
                SxCom sxcom = SxSys.getSxCom();
                // Length + 10 leaves room for one pick line per face plus the attribute line and
                // the three closing lines.
                string[] command = new string[face.Length + 10];
                int cnt = 0;

                if (color < 0 || color > 31)
                {
                    throw SxException.createException( 3 );
                }

                SxSys.clear_str( command );
                if (color == 0)
                {
                    command[cnt++] = ";CHGATR;FACATR;NONCOL";
                }
                else
                {
                    command[cnt++] = string.Format( CultureInfo.InvariantCulture, ";FCLCHG {0}", color );
                }
                for (int i = 0; i < face.Length; i++)
                {
                    if (face[i] != null)
                    {
                        command[cnt++] = string.Format(
                            CultureInfo.InvariantCulture, "@ENT @PICKID ID {0:D} MID {1} PNO {2} FNO {3} IDEND",
                            face[i].id, face[i].csgsol, face[i].prmno, face[i].faceno );
                    }
                }
                command[cnt++] = "@GO";
                command[cnt++] = ".SHORI / 0/";
                command[cnt++] = ";GXDMY;@JVEND";
                sxcom.exec( command, true );

            }
            catch (SxException ex)
            {
                // The same 7222 rule as in the instance setColor applies here.
                if (ex.ircode[1] != 7222)
                {
                    SxException.writeLog( ex );
                    throw ex;
                }
            }
            catch (NullReferenceException)
            {
                // A null dereference here is turned into code 3 without logging.
                throw SxException.createException( 3 );
            }
            catch (Exception ex2)
            {
                SxException.writeLog( ex2 );
                throw ex2;
            }
        }

        /// <summary>
        /// Builds an SxEntSeg from this face without sending a command. It carries id, prmno and
        /// type, sets is3d to true, and leaves out faceno and csgsol.
        /// </summary>
        public SxEntSeg getEntSeg()
        {
            SxEntSeg entseg = new SxEntSeg();
            entseg.id = id;
            entseg.prmno = prmno;
            entseg.type = type;
            entseg.is3d = true;

            return ( entseg );
        }

        /// <summary>
        /// Checks the face by running getGeom and comparing the returned geometry type with
        /// face_type. A null geometry or any exception gives false instead of propagating, though
        /// getGeom has already logged the exception.
        /// </summary>
        public bool isValid()
        {
            bool isvalid = false;
            try
            {
                SxGeom geom = getGeom();
                if (geom != null && geom.type == face_type)
                {
                    isvalid = true;
                }
            }
            catch (Exception)
            {
                isvalid = false;
            }
            return ( isvalid );
        }

    }
}
