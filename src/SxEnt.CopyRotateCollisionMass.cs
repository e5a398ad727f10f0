/*
 * Builds textual command scripts for the command channel returned by SxSys.getSxCom(), runs them
 * with exec, and then reads the results back from that same channel. The scripts cover collision
 * checks, mass properties, rotated copies, mirrored copies and an entity validity test. Most
 * public entry points refuse to run when SxSys.isViewer() returns 1 and SxSys.check_viewer is set.
 * Entity lists are split into non-group and group entries: non-group ids go into one "@WINID ID
 * ... IDEND" block, and each group gets its own "@GRPID ID n IDEND" line. Every caught exception
 * is logged with SxException.writeLog and then rethrown.
 */
using System;
using System.Windows.Forms;
using sxnet;
using System.Globalization;

namespace sxnet
{
    public abstract partial class SxEnt
    {
        /// <summary>
        /// Checks one set of entities against each other and returns the segments that the command
        /// channel reports through getEntFCList after the script runs; the result is whatever that
        /// call returns.
        /// </summary>
        public static SxEntSeg[] checkCollisions(SxEnt[] entlist,double tol,
                                              bool attr, bool cg)
        {
            try{
            // Viewer guard: the call fails with exception code 33 only when viewer mode is
            // reported and check_viewer is also set.
            if((SxSys.isViewer() == 1) && SxSys.check_viewer){
                throw SxException.createException(33);
            }
            SxCom com = SxSys.getSxCom();
            // Ten spare slots cover the four header lines, the IDEND, @GO and @JVEND lines and the
            // continuation lines; the ids are packed several to a line, so the id lines take fewer
            // slots than entlist.Length.
            string[] cmdlist = new string[entlist.Length + 10];
            int pos = 0, line_cnt = 0;

            // The sign of tol picks the mode: zero or negative writes CLSCHK with its magnitude as
            // CLRTLN, positive writes CLRCHK with CLRTOL. For example, tol = -0.5 gives ".CLRTLN
            // 0.5000000" and tol = 0.25 gives ".CLRTOL 0.2500000". line_cnt stays 0, so LMTNUM is
            // always 0.
            if(tol <= 0){
                cmdlist[pos++] = ";DCLASH;CLSCHK;ALLCHK";
                cmdlist[pos++] = ";@IOFF QUICHK";        
                cmdlist[pos++] = String.Format(CultureInfo.InvariantCulture, ".CLRTLN {0:F7}",-tol);
                cmdlist[pos++] = String.Format(CultureInfo.InvariantCulture, ".LMTNUM {0}",line_cnt);
            }else{
                cmdlist[pos++] = ";DCLASH;CLRCHK;ALLCHK";
                cmdlist[pos++] = ";@IOFF QUICHK";
                cmdlist[pos++] = String.Format(CultureInfo.InvariantCulture, ".CLRTOL {0:F7}",tol);
                cmdlist[pos++] = String.Format(CultureInfo.InvariantCulture, ".LMTNUM {0}",line_cnt);
            }

            // A null list from either helper means no entries of that kind, and its block is
            // skipped entirely.
            SxEnt[] not_grp_list = getNotGrpList(entlist);
            SxEntGrp[] grp_list = getGrpList(entlist);

            if(not_grp_list != null){
                // The is3d test is made on the first entry of the list; if it fails, the call
                // throws code 18 before anything is executed.
                if(!not_grp_list[0].is3d){
                    throw SxException.createException(18);
                }

                cmdlist[pos++] = String.Format(CultureInfo.InvariantCulture, ";@WINID ID {0}",
                                 not_grp_list[0].id);
                // The first id sits on the WINID line, then ids 1 to 4 share the next line and
                // every multiple of 5 starts a new one. Appending to a null slot with += yields
                // just the appended text. With 7 ids: WINID id0, then "id1 id2 id3 id4 ", then
                // "id5 id6 ".
                for(int i=1;i<not_grp_list.Length;i++){
                    if(i%5 == 0){
                        pos++;
                        cmdlist[pos] = "";
                    }
                    cmdlist[pos] += String.Format(CultureInfo.InvariantCulture, "{0} ",
                                              not_grp_list[i].id);
                }
                // Moves past the last continuation line so that IDEND lands on a fresh slot.
                pos++;
                cmdlist[pos++] = " IDEND";
            }

            if(grp_list != null){
                if(!grp_list[0].is3d){
                    throw SxException.createException(18);
                }

                // Each group is named on its own complete line rather than packed with the others.
                for(int i=0;i<grp_list.Length;i++){
                    cmdlist[pos++] = String.Format(CultureInfo.InvariantCulture, ";@GRPID ID {0} IDEND",
                                              grp_list[i].id);
                }
            }
            // @GO closes the selection and @JVEND ends the script; both must come after all ids.
            cmdlist[pos++] = ";@GO";
            cmdlist[pos++] = ";@JVEND";
            com.exec(cmdlist,true);
            // Results are read from the same channel object after exec, so this read depends on
            // the exec above having just run.
            return com.getEntFCList();
            }
            catch(SxException e){
                SxException.writeLog(e);
                throw e;
            }
            catch(Exception e){
                SxException.writeLog(e);
                throw e;
            }
        }

        public static SxEntSeg[] checkCollisions(SxEnt[] entlist1,
                    SxEnt[] entlist2,double tol,
                    bool attr, bool cg)
        {
            try{
            if((SxSys.isViewer() == 1) && SxSys.check_viewer){
                throw SxException.createException(33);
            }
            SxCom com = SxSys.getSxCom();
            string[] cmdlist = new string[entlist1.Length +
                                          entlist2.Length + 10];
            int pos = 0, line_cnt = 0;

            // This variant uses JVCLSH and does not split tol by sign; tol is written unchanged on
            // one line with the count, e.g. tol = 0.1 gives ".TOL 0.1000000 .NUM 0 :".
            cmdlist[pos++] = ";JVCLSH";
            cmdlist[pos++] = ";@IOFF QUICHK";

            cmdlist[pos++] = String.Format(CultureInfo.InvariantCulture, ".TOL {0:F7} .NUM {1} :",
                                                     tol,line_cnt);

            SxEnt[] not_grp_list = getNotGrpList(entlist1);
            SxEntGrp[] grp_list = getGrpList(entlist1);

            if(not_grp_list != null){
                if(!not_grp_list[0].is3d){
                    throw SxException.createException(18);
                }

                cmdlist[pos++] = String.Format(CultureInfo.InvariantCulture, ";@WINID ID {0}",
                                 not_grp_list[0].id);
                for(int i=1;i<not_grp_list.Length;i++){
                    if(i%5==0){
                        pos++;
                        cmdlist[pos]="";
                    }
                    cmdlist[pos] += String.Format(CultureInfo.InvariantCulture, "{0} ",
                                              not_grp_list[i].id);
                }
                pos++;
                cmdlist[pos++] = " IDEND";
            }

            if(grp_list != null){
                if(!grp_list[0].is3d){
                    throw SxException.createException(18);
                }

                for(int i=0;i<grp_list.Length;i++){
                    cmdlist[pos++] = String.Format(CultureInfo.InvariantCulture, ";@GRPID ID {0} IDEND",
                                              grp_list[i].id);
                }
            }
            // This @GO ends the first selection; the lines that follow belong to the second set.
            cmdlist[pos++] = ";@GO";

            not_grp_list = getNotGrpList(entlist2);
            grp_list = getGrpList(entlist2);

            if(not_grp_list != null){
                if(!not_grp_list[0].is3d){
                    throw SxException.createException(18);
                }

                cmdlist[pos++] = String.Format(CultureInfo.InvariantCulture, ";@WINID ID {0}",
                                 not_grp_list[0].id);
                // The second set packs ids with i % 6 and a leading space: ids 1 to 5 share the
                // first continuation line, then six per line starting at id 6, 12 and so on.
                for(int i=1;i<not_grp_list.Length;i++){
                    if(i%6==0){
                        pos++;
                        cmdlist[pos]="";
                    }
                    cmdlist[pos] += String.Format(CultureInfo.InvariantCulture, " {0}",
                                              not_grp_list[i].id);
                }
                pos++;
                cmdlist[pos++] = " IDEND";
            }

            if(grp_list != null){
                if(!grp_list[0].is3d){
                    throw SxException.createException(18);
                }

                for(int i=0;i<grp_list.Length;i++){
                    cmdlist[pos++] = String.Format(CultureInfo.InvariantCulture, ";@GRPID ID {0} IDEND",
                                              grp_list[i].id);
                }
            }
            cmdlist[pos++] = ";@GO";

            cmdlist[pos++] = ";@JVEND";
            // One exec runs both selections, and the reported segments are read from the channel
            // afterwards.
            com.exec(cmdlist,true);
            return com.getEntFCList();
            }
            catch(SxException e){
                SxException.writeLog(e);
                throw e;
            }
            catch(Exception e){
                SxException.writeLog(e);
                throw e;
            }
        }

        /// <summary>
        /// Same two-set check as the overload above, except that qcheck chooses whether QUICHK is
        /// switched on or off.
        /// </summary>
        public static SxEntSeg[] checkCollisions(SxEnt[] entlist1,
                    SxEnt[] entlist2,double tol, bool attr,
                    bool cg,bool qcheck)
        {
            try
            {
                if ((SxSys.isViewer() == 1) && SxSys.check_viewer)
                {
                    throw SxException.createException(33);
                }
                SxCom com = SxSys.getSxCom();
                string[] cmdlist = new string[entlist1.Length +
                                              entlist2.Length + 10];
                int pos = 0, line_cnt = 0;

                cmdlist[pos++] = ";JVCLSH";
                // qcheck true writes "@ION QUICHK"; the other two-set overload always writes
                // "@IOFF QUICHK".
                if (qcheck)
                {
                    cmdlist[pos++] = ";@ION QUICHK";
                }
                else
                {
                    cmdlist[pos++] = ";@IOFF QUICHK";
                }

                // As in the other two-set overload, tol is written as given, with no sign-based
                // mode switch.
                cmdlist[pos++] = String.Format(CultureInfo.InvariantCulture, ".TOL {0:F7} .NUM {1} :", tol, line_cnt);

                SxEnt[] not_grp_list = getNotGrpList(entlist1);
                SxEntGrp[] grp_list = getGrpList(entlist1);

                if (not_grp_list != null)
                {
                    if (!not_grp_list[0].is3d)
                    {
                        throw SxException.createException(18);
                    }

                    cmdlist[pos++] = String.Format(CultureInfo.InvariantCulture, ";@WINID ID {0}", not_grp_list[0].id);
                    for (int i = 1; i < not_grp_list.Length; i++)
                    {
                        if (i % 5 == 0)
                        {
                            pos++;
                            cmdlist[pos] = "";
                        }
                        cmdlist[pos] += String.Format(CultureInfo.InvariantCulture, "{0} ", not_grp_list[i].id);
                    }
                    pos++;
                    cmdlist[pos++] = " IDEND";
                }

                if (grp_list != null)
                {
                    if (!grp_list[0].is3d)
                    {
                        throw SxException.createException(18);
                    }

                    for (int i = 0; i < grp_list.Length; i++)
                    {
                        cmdlist[pos++] = String.Format(CultureInfo.InvariantCulture, ";@GRPID ID {0} IDEND", grp_list[i].id);
                    }
                }
                // Ends the first selection before the second set is listed.
                cmdlist[pos++] = ";@GO";

                not_grp_list = getNotGrpList(entlist2);
                grp_list = getGrpList(entlist2);

                if (not_grp_list != null)
                {
                    if (!not_grp_list[0].is3d)
                    {
                        throw SxException.createException(18);
                    }

                    cmdlist[pos++] = String.Format(CultureInfo.InvariantCulture, ";@WINID ID {0}", not_grp_list[0].id);
                    // Same six-per-line packing with leading spaces as the other two-set overload.
                    for (int i = 1; i < not_grp_list.Length; i++)
                    {
                        if (i % 6 == 0)
                        {
                            pos++;
                            cmdlist[pos] = "";
                        }
                        cmdlist[pos] += String.Format(CultureInfo.InvariantCulture, " {0}", not_grp_list[i].id);
                    }
                    pos++;
                    cmdlist[pos++] = " IDEND";
                }

                if (grp_list != null)
                {
                    if (!grp_list[0].is3d)
                    {
                        throw SxException.createException(18);
                    }

                    for (int i = 0; i < grp_list.Length; i++)
                    {
                        cmdlist[pos++] = String.Format(CultureInfo.InvariantCulture, ";@GRPID ID {0} IDEND", grp_list[i].id);
                    }
                }
                // Ends the second selection; JVEND then closes the script.
                cmdlist[pos++] = ";@GO";

                cmdlist[pos++] = ";@JVEND";
                com.exec(cmdlist, true);
                return com.getEntFCList();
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
        /// Single-set check like the first overload, but it uses SRDCHK in place of ALLCHK and
        /// takes no attr argument.
        /// </summary>
        public static SxEntSeg[] checkCollisions(SxEnt[] entlist,double tol,
                                              bool cg)
        {
            try
            {
                if ((SxSys.isViewer() == 1) && SxSys.check_viewer)
                {
                    throw SxException.createException(33);
                }
                SxCom com = SxSys.getSxCom();
                string[] cmdlist = new string[entlist.Length + 10];
                int pos = 0, line_cnt = 0;

                // Same tol sign rule as the first overload: CLRTLN with -tol when tol <= 0, CLRTOL
                // with tol otherwise.
                if (tol <= 0)
                {
                    cmdlist[pos++] = ";DCLASH;CLSCHK;SRDCHK";
                    cmdlist[pos++] = ";@IOFF QUICHK";
                    cmdlist[pos++] = String.Format(CultureInfo.InvariantCulture, ".CLRTLN {0:F7}", -tol);
                    cmdlist[pos++] = String.Format(CultureInfo.InvariantCulture, ".LMTNUM {0}", line_cnt);
                }
                else
                {
                    cmdlist[pos++] = ";DCLASH;CLRCHK;SRDCHK";
                    cmdlist[pos++] = ";@IOFF QUICHK";
                    cmdlist[pos++] = String.Format(CultureInfo.InvariantCulture, ".CLRTOL {0:F7}", tol);
                    cmdlist[pos++] = String.Format(CultureInfo.InvariantCulture, ".LMTNUM {0}", line_cnt);
                }

                SxEnt[] not_grp_list = getNotGrpList(entlist);
                SxEntGrp[] grp_list = getGrpList(entlist);

                if (not_grp_list != null)
                {
                    if (!not_grp_list[0].is3d)
                    {
                        throw SxException.createException(18);
                    }

                    cmdlist[pos++] = String.Format(CultureInfo.InvariantCulture, ";@WINID ID {0}",
                                     not_grp_list[0].id);
                    for (int i = 1; i < not_grp_list.Length; i++)
                    {
                        if (i % 5 == 0)
                        {
                            pos++;
                            cmdlist[pos] = "";
                        }
                        cmdlist[pos] += String.Format(CultureInfo.InvariantCulture, "{0} ",
                                                  not_grp_list[i].id);
                    }
                    pos++;
                    cmdlist[pos++] = " IDEND";
                }

                if (grp_list != null)
                {
                    if (!grp_list[0].is3d)
                    {
                        throw SxException.createException(18);
                    }

                    for (int i = 0; i < grp_list.Length; i++)
                    {
                        cmdlist[pos++] = String.Format(CultureInfo.InvariantCulture, ";@GRPID ID {0} IDEND",
                                                  grp_list[i].id);
                    }
                }
                cmdlist[pos++] = ";@GO";
                cmdlist[pos++] = ";@JVEND";
                com.exec(cmdlist, true);
                return com.getEntFCList();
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
        /// Checks this entity alone by wrapping it in a one-element list and delegating to the
        /// three-argument static overload.
        /// </summary>
        public SxEntSeg[] checkCollision(double tol, bool cg)
        {
            try
            {
                if ((SxSys.isViewer() == 1) && SxSys.check_viewer)
                {
                    throw SxException.createException(33);
                }
                // The static overload needs an array, so this entity becomes its only entry.
                SxEnt[] entlist = new SxEnt[1];
                entlist[0] = this;
                return checkCollisions(entlist, tol, cg);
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
        /// Checks this entity against entlist: this becomes the first set and entlist the second in
        /// the two-set static overload.
        /// </summary>
        public SxEntSeg[] checkCollision(SxEnt[] entlist,double tol,
                                      bool attr, bool cg)
        {
            try{
            if((SxSys.isViewer() == 1) && SxSys.check_viewer){
                throw SxException.createException(33);
            }
            SxEnt[] orglist = new SxEnt[1];
            orglist[0] = this;
            return checkCollisions(orglist,entlist,tol,attr,cg);
            }
            catch(SxException e){
                SxException.writeLog(e);
                throw e;
            }
            catch(Exception e){
                SxException.writeLog(e);
                throw e;
            }
        }

        /// <summary>
        /// Runs a single-set check and converts the reported segments into collision records
        /// through getCollisions. Returns null when no segments come back, or when getCollisions
        /// finds nothing to convert.
        /// </summary>
        public static SxInfCollision[] checkCollisions2(SxEnt[] entlist,
                                    double tol,bool cg,bool check_all)
        {
            try{
            if((SxSys.isViewer() == 1) && SxSys.check_viewer){
                throw SxException.createException(33);
            }
            SxInfCollision[] infcol = null;
            SxCom com = SxSys.getSxCom();
            // Twenty spare slots here, against ten in the other single-set overloads.
            string[] cmdlist = new string[entlist.Length + 20];
            int pos = 0, line_cnt = 0;

            // check_all appends ALLCHK or SRDCHK to the same slot, and pos advances only with that
            // append, so the header stays one line. QUICHK is always switched on here.
            if(tol <= 0){
                cmdlist[pos] = ";DCLASH;CLSCHK";
                if(check_all){
                    cmdlist[pos++] += ";ALLCHK";
                }else{
                    cmdlist[pos++] += ";SRDCHK";
                }
                // When tol <= 0 no tolerance line is written at all, unlike checkCollisions, which
                // writes CLRTLN with the magnitude.
                cmdlist[pos++] = ";@ION QUICHK";
                cmdlist[pos++] = String.Format(CultureInfo.InvariantCulture, ".LMTNUM {0}",line_cnt);
            }else{
                cmdlist[pos] = ";DCLASH;CLRCHK";
                if(check_all){
                    cmdlist[pos++] += ";ALLCHK";
                }else{
                    cmdlist[pos++] += ";SRDCHK";
                }
                cmdlist[pos++] = ";@ION QUICHK";
                cmdlist[pos++] = String.Format(CultureInfo.InvariantCulture, ".CLRTOL {0:F7}",tol);
                cmdlist[pos++] = String.Format(CultureInfo.InvariantCulture, ".LMTNUM {0}",line_cnt);
            }

            SxEnt[] not_grp_list = getNotGrpList(entlist);
            SxEntGrp[] grp_list = getGrpList(entlist);

            if(not_grp_list != null){
                if(!not_grp_list[0].is3d){
                    throw SxException.createException(18);
                }

                // pos is not advanced after the WINID text, so ids 1 to 4 are appended to the
                // WINID line itself, each with a leading space. With 7 ids: "WINID ID id0 id1 id2
                // id3 id4", then " id5 id6".
                cmdlist[pos] = String.Format(CultureInfo.InvariantCulture, ";@WINID ID {0}",
                                 not_grp_list[0].id);
                for(int i=1;i<not_grp_list.Length;i++){
                    if(i%5==0){
                        pos++;
                        cmdlist[pos]="";
                    }
                    cmdlist[pos] += String.Format(CultureInfo.InvariantCulture, " {0}",
                                              not_grp_list[i].id);
                }
                pos++;
                cmdlist[pos++] = " IDEND";
            }

            if(grp_list != null){
                if(!grp_list[0].is3d){
                    throw SxException.createException(18);
                }

                for(int i=0;i<grp_list.Length;i++){
                    cmdlist[pos++] = String.Format(CultureInfo.InvariantCulture, ";@GRPID ID {0} IDEND",
                                              grp_list[i].id);
                }
            }
            cmdlist[pos++] = ";@GO";
            cmdlist[pos++] = ";@JVEND";
            com.exec(cmdlist,true);
            // A null segment list skips the conversion step and leaves infcol null.
            SxEntSeg[] seglist = com.getEntFCList();
            if(seglist != null){
                infcol = getCollisions(seglist);
            }
            return infcol;
            }
            catch(SxException e){
                SxException.writeLog(e);
                throw e;
            }
            catch(NullReferenceException){
                SxException e = SxException.createException(3);
                throw e;
            }
            catch(Exception e){
                SxException.writeLog(e);
                throw e;
            }
        }

        /// <summary>
        /// Reports whether this entity collides with anything: true when checkCollisions2 returns a
        /// non-null array, using SRDCHK since check_all is false.
        /// </summary>
        public bool checkCollision2(double tol,bool cg)
        {
            try{
            if((SxSys.isViewer() == 1) && SxSys.check_viewer){
                throw SxException.createException(33);
            }
            SxEnt[] orglist = new SxEnt[1];
            orglist[0] = this;
            SxInfCollision[] seglist;
            seglist = checkCollisions2(orglist,tol,cg,false);
            // A null result covers both no segments and no segments of type 87, since
            // getCollisions returns null in both cases.
            if(seglist != null){
                return true;
            }
            return false;
            }
            catch(SxException e){
                SxException.writeLog(e);
                throw e;
            }
            catch(Exception e){
                SxException.writeLog(e);
                throw e;
            }
        }

        /// <summary>
        /// Converts collision segments into collision records by running a second JVCEN2 script.
        /// The script lists one ".ID n :" line for each non-null segment of type 87.
        /// </summary>
        internal static SxInfCollision[] getCollisions(SxEntSeg[] seglist)
        {
            try {
            if(seglist == null){
                return null;
            }
            SxInfCollision[] colinf = null;
            // One slot per segment at most, plus the header and closing line, so the array cannot
            // overflow.
            string[] cmdlist = new string[seglist.Length + 10];
            SxCom com = SxSys.getSxCom();
            int pos = 0;
            cmdlist[pos++] = ";JVCEN2";
            for(int i=0;i<seglist.Length;i++){
                if(seglist[i] != null){
                    // Only segments whose type is 87 are passed on; null entries and other types
                    // are skipped silently.
                    if(seglist[i].type == 87){
                        cmdlist[pos++] = String.Format(CultureInfo.InvariantCulture, ".ID {0} :",
                                                       seglist[i].id);
                    }
                }
            }

            // pos > 1 means at least one id followed the header. Otherwise nothing is executed and
            // null is returned.
            if(pos > 1){
                cmdlist[pos++] = "@GO;@JVEND";
                com.exec(cmdlist,true);
                colinf = com.getInfCollisionList();
            }
            return colinf;
            }
            catch(SxException e){
                SxException.writeLog(e);
                throw e;
            }
            catch(NullReferenceException){
                SxException e = SxException.createException(3);
                throw e;
            }
            catch(Exception e){
                SxException.writeLog(e);
                throw e;
            }
        }

        /// <summary>
        /// Computes mass properties for each entity separately and returns an array aligned with
        /// entlist, with null where no result matched. Each 3D entity gets its own complete script
        /// section inside one exec.
        /// </summary>
        public static SxInfMass[] getMassList(SxOptMass opt,SxEnt[] entlist)
        {
            try{
            // A null list returns null before the channel is touched.
            if(entlist == null){
                return null;
            }
            SxCom com = SxSys.getSxCom();
            // One entity writes at most 12 lines (3 fixed, 1 or 2 for the axis, 7 option lines),
            // so 13 per entity plus 1 leaves room for the final JVEND.
            string[] cmdlist = new string[entlist.Length * 13 + 1];
            int pos = 0;

            for(int i=0;i<entlist.Length;i++){
                if(entlist[i] != null){
                   // Null entries and entities whose Is3d is false are skipped without error,
                   // unlike getMass, which throws code 18.
                   if(entlist[i].Is3d){
                       cmdlist[pos++] = ";VOL3D;VOL0;@ION AREA;@ION CENT;@ION MOME";
                       cmdlist[pos++] = String.Format(CultureInfo.InvariantCulture, ".SCL {0}",opt.density);
                       // Groups are selected with GRPID and everything else with WINID; each
                       // selection line carries its own @GO.
                       if(entlist[i] is SxEntGrp){
                          cmdlist[pos++] = String.Format(CultureInfo.InvariantCulture, ";@GRPID ID {0} IDEND ;@GO",entlist[i].id);
                       }else{
                          cmdlist[pos++] = String.Format(CultureInfo.InvariantCulture, ";@WINID ID {0} IDEND ;@GO",entlist[i].id);
                       }
                       // Without an axis a bare @GO is written. With one, two points are sent:
                       // opt.pos and a point 100 units along the normalised opt.vec. For example,
                       // pos (1,0,0) and vec (0,0,2) give (1,0,0) and (1,0,100).
                       if(!opt.axis_f){
                           cmdlist[pos++] = ";@GO";
                       }else{
                           SxVec vec = new SxVec(opt.vec);
                           vec.normalize();
                           cmdlist[pos++] = String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",
                                                           opt.pos.x,
                                                           opt.pos.y,
                                                           opt.pos.z);
                           cmdlist[pos++] = String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",
                                                           opt.pos.x + vec.x * 100,
                                                           opt.pos.y + vec.y * 100,
                                                           opt.pos.z + vec.z * 100);
                       }
                       cmdlist[pos++] = "..NUMTYP /1/";
                       cmdlist[pos++] = String.Format(CultureInfo.InvariantCulture, "..UNTTYP /{0}/",opt.unit_type);
                       cmdlist[pos++] = "..PTPLAC /-5/";
                       // is_SI selects KGFUNT 2, otherwise 1; mode_create_point selects COFGRV 1
                       // or 0.
                       if(opt.is_SI){
                           cmdlist[pos++] = "..KGFUNT /2/";
                       }else{
                           cmdlist[pos++] = "..KGFUNT /1/";
                       }
                       cmdlist[pos++] = String.Format(CultureInfo.InvariantCulture, "..ACCRCY /{0}/",opt.mode_accuracy);
                       if(opt.mode_create_point){
                           cmdlist[pos++] = "..COFGRV /1/";
                       }else{
                           cmdlist[pos++] = "..COFGRV /0/";
                       }
                       cmdlist[pos++] = "..STRNUM /0/";
                    }
                }
            }
            cmdlist[pos++] = ";@JVEND";

            // Failures from exec whose ircode[1] is 8468 or 22007 are ignored, and results are
            // still read. Any other SxException is rethrown to the outer catch, which logs it.
            try{
               com.exec(cmdlist,true,false);

            }
            catch(SxException e){
               if((e.ircode[1] != 8468) && (e.ircode[1] != 22007)){
                   throw e;
               }
            }

            // The returned records are matched to entities in order: pos walks orglist and moves
            // forward only when the current record belongs to entity i.
            SxInfMass[] orglist = com.getInfMassList();

            // The result has the same length as entlist. When orglist is null, the loop never runs
            // and every entry stays null.
            SxInfMass[] rtrnlist = new SxInfMass[entlist.Length];
            pos = 0;
            for(int i=0;(i<entlist.Length) &&
                        (orglist != null);i++){
                // Example: entlist [A, B, C], with B skipped as not 3D, and orglist [mA, mC]. A
                // takes mA, B fails isOwner against mC and stays null, C takes mC, pos reaches 2
                // and the loop stops. Entries after a break keep their default null.
                if(orglist[pos].isOwner(entlist[i])){
                    rtrnlist[i] = orglist[pos++];
                    if(pos >= orglist.Length){
                        break;
                    }
                }else{
                    rtrnlist[i] = null;
                }
            }
            return rtrnlist;
            }
            catch(SxException e){
                SxException.writeLog(e);
                throw e;
            }
            catch(Exception e){
                SxException.writeLog(e);
                throw e;
            }
        }

        /// <summary>
        /// Computes one combined mass result for all the entities in entlist, read back through
        /// getInfMass. Unlike getMassList, it throws code 18 when the first entry of either list is
        /// not 3D, and it writes the option lines once for the whole selection.
        /// </summary>
        public static SxInfMass getMass(SxOptMass opt,SxEnt[] entlist)
        {
            try{
            SxCom com = SxSys.getSxCom();
            string[] cmdlist = new string[entlist.Length + 20];
            int pos = 0;
            cmdlist[pos++] = ";VOL3D;VOL0;@ION AREA;@ION CENT;@ION MOME";
            cmdlist[pos++] = String.Format(CultureInfo.InvariantCulture, ".SCL {0}",opt.density);
            // Same split as the collision checks: non-group ids are packed five per continuation
            // line after the first, and each group gets its own line.
            SxEnt[] not_grp_list = getNotGrpList(entlist);
            SxEntGrp[] grp_list = getGrpList(entlist);
            if(not_grp_list != null){
                if(!not_grp_list[0].is3d){
                    throw SxException.createException(18);
                }

                cmdlist[pos++] = String.Format(CultureInfo.InvariantCulture, ";@WINID ID {0}",
                                 not_grp_list[0].id);
                for(int i=1;i<not_grp_list.Length;i++){
                    if(i%5 == 0){
                        pos++;
                        cmdlist[pos] = "";
                    }
                    cmdlist[pos] += String.Format(CultureInfo.InvariantCulture, "{0} ",
                                              not_grp_list[i].id);
                }
                pos++;
                cmdlist[pos++] = " IDEND";
            }

            if(grp_list != null){
                if(!grp_list[0].is3d){
                    throw SxException.createException(18);
                }

                for(int i=0;i<grp_list.Length;i++){
                    cmdlist[pos++] = String.Format(CultureInfo.InvariantCulture, ";@GRPID ID {0} IDEND",
                                              grp_list[i].id);
                }
            }
            // This @GO ends the selection; the next line is either a second @GO when there is no
            // axis, or the two axis points.
            cmdlist[pos++] = ";@GO";
            if(!opt.axis_f){
               cmdlist[pos++] = ";@GO";
            }else{
               // The second axis point is opt.pos plus 100 times the unit direction, the same as
               // in getMassList.
               SxVec vec = new SxVec(opt.vec);
               vec.normalize();
               cmdlist[pos++] = String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",
                                               opt.pos.x,
                                               opt.pos.y,
                                               opt.pos.z);
               cmdlist[pos++] = String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",
                                               opt.pos.x + vec.x * 100,
                                               opt.pos.y + vec.y * 100,
                                               opt.pos.z + vec.z * 100);
            }
            cmdlist[pos++] = "..NUMTYP /1/";
            cmdlist[pos++] = String.Format(CultureInfo.InvariantCulture, "..UNTTYP /{0}/",opt.unit_type);
            cmdlist[pos++] = "..PTPLAC /-5/";
            if(opt.is_SI){
               cmdlist[pos++] = "..KGFUNT /2/";
            }else{
               cmdlist[pos++] = "..KGFUNT /1/";
            }
            cmdlist[pos++] = String.Format(CultureInfo.InvariantCulture, "..ACCRCY /{0}/",opt.mode_accuracy);
            if(opt.mode_create_point){
               cmdlist[pos++] = "..COFGRV /1/";
            }else{
               cmdlist[pos++] = "..COFGRV /0/";
            }
            cmdlist[pos++] = "..STRNUM /0/";
            cmdlist[pos++] = ";@JVEND";
            // Here exec failures are not filtered by ircode as they are in getMassList; any
            // exception reaches the catch blocks below.
            com.exec(cmdlist,true,false);

            return com.getInfMass();
            }
            catch(SxException e){
                SxException.writeLog(e);
                throw e;
            }
            catch(Exception e){
                SxException.writeLog(e);
                throw e;
            }
        }

        /// <summary>
        /// Mass of this entity alone, computed by passing a one-element list to the static getMass.
        /// </summary>
        public SxInfMass getMass(SxOptMass opt)
        {
            try
            {
                SxEnt[] lst = new SxEnt[1];
                lst[0] = this;
                return getMass(opt, lst);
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
        /// Reports whether the entity still matches what getInf returns: false when the reported
        /// kind is 100 or the reported type differs from this.type, and true otherwise.
        /// </summary>
        public bool isValid()
        {
            try{
            bool ret = true;
            if(this == null){
                ret = false;
            }else{
                SxInfEnt tmp = this.getInf();
                // The kind 100 and type comparisons are made against the record from getInf; an
                // exception there is logged and rethrown, not turned into false.
                if(tmp.kind == 100){
                    ret = false;
                }else if(tmp.type != this.type){
                    ret = false;
                }
            }
            return ret;
            }
            catch(SxException e){
                SxException.writeLog(e);
                throw e;
            }
            catch(Exception e){
                SxException.writeLog(e);
                throw e;
            }
        }

        /// <summary>
        /// Makes one rotated copy of this entity about the axis through axis_pnt1 and axis_pnt2 by
        /// ang radians, and returns the new entity when one can be read back. The attr, layer,
        /// group and part flags switch the ATR, LAY, GRM and CLA options on or off.
        /// </summary>
        public SxEnt copyRotateRad(SxPos axis_pnt1,SxPos axis_pnt2,
                             double ang, bool attr,bool layer,
                             bool group,bool part)
        {
            try{
            if((SxSys.isViewer() == 1) && SxSys.check_viewer){
                throw SxException.createException(33);
            }
            // Fixed slots 0 to 10 are used; slot 9 is set only when group is true.
            string[] cmdlist = new string[15];
            SxCom com = SxSys.getSxCom();
            SxEnt ans = null;

            SxSys.clear_str(cmdlist);

            // The is3d test runs after the command array is prepared but before anything is
            // written or executed, and throws code 18 on failure.
            if(!is3d){
                throw SxException.createException(18);
            }

            // FEATURE, CON and DEL are switched off; the four flag options and HSCH off are then
            // appended to slot 1 in a fixed order.
            cmdlist[0] = ";COPY5;ROT;@IOFF FEATURE;"+
                         "@IOFF CON;@IOFF DEL";
            if(attr){
                cmdlist[1] = ";@ION ATR";
            }else{
                cmdlist[1] = ";@IOFF ATR";
            }
            if(layer){
                cmdlist[1] += ";@ION LAY";
            }else{
                cmdlist[1] += ";@IOFF LAY";
            }
            if(group){
                cmdlist[1] += ";@ION GRM";
            }else{
                cmdlist[1] += ";@IOFF GRM";
            }
            if(part){
                cmdlist[1] += ";@ION CLA";
            }else{
                cmdlist[1] += ";@IOFF CLA";
            }
            cmdlist[1] += ";@IOFF HSCH";
            // A group selects itself through GRPID and any other entity through WINID, using its
            // own id.
            if(this is SxEntGrp){
                cmdlist[2] = String.Format(CultureInfo.InvariantCulture, "@GRPID ID {0} IDEND",
                                                     id);
            }else{
                cmdlist[2] = String.Format(CultureInfo.InvariantCulture, "@WINID ID {0} IDEND",
                                                     id);
            }
            cmdlist[3] = "@GO";
            cmdlist[4] = String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",
                                         axis_pnt1.x,
                                         axis_pnt1.y,
                                         axis_pnt1.z);
            cmdlist[5] = String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",
                                         axis_pnt2.x,
                                         axis_pnt2.y,
                                         axis_pnt2.z);
            // The angle is converted from radians to degrees for the command, e.g. ang = π/2 gives
            // ".ANG 90.00000000".
            cmdlist[6] = String.Format(CultureInfo.InvariantCulture, ".ANG {0:F8}",
                                    SxMatrix3.radToDeg(ang));
            cmdlist[7] = ".NUM 1";
            cmdlist[8] = ":";
            // SELECT-NUM 0 is written only when group is set.
            if(group){
                cmdlist[9] = ".SELECT-NUM /0/";
            }
            cmdlist[10] = ";@JVEND";
            com.exec(cmdlist,true);
            SxEnt[] list = null;
            // The copy is read from the result list that matches this entity's subtype: type 87
            // segments use getEntFCList and other segments getEntSegList. A group always yields
            // null.
            if(this is SxEntSeg){
                if(this.type == 87){
                    list = com.getEntFCList();
                }else{
                    list = com.getEntSegList();
                }
            }else if(this is SxEntPart){
                list = com.getEntPartList();
            }else if(this is SxEntRPart){
                list = com.getEntRPartList();
            }else if(this is SxEntRefer){
                list = com.getEntReferList();
            }else if(this is SxEntGrp){
                list = null;
            }
            // Only the first entry of the result list is returned; when no list is read, null is
            // returned.
            if(list != null){
                ans = list[0];
            }
            return ans;
            }
            catch(SxException e){
                SxException.writeLog(e);
                throw e;
            }
            catch(Exception e){
                SxException.writeLog(e);
                throw e;
            }
        }

        /// <summary>
        /// Same rotated copy with part fixed to false.
        /// </summary>
        public SxEnt copyRotateRad(SxPos axis_pnt1,SxPos axis_pnt2,
                             double ang,
                             bool attr,bool layer,bool group)
        {
            if((SxSys.isViewer() == 1) && SxSys.check_viewer){
                throw SxException.createException(33);
            }
            return copyRotateRad(axis_pnt1,axis_pnt2,ang,
                            attr,layer,group,false);
        }

        /// <summary>
        /// Rotates copies of every entity in entlist in one script and returns nothing. The
        /// selection is built from the group and non-group split, as in the collision checks.
        /// </summary>
        public static void copyRotateRad(SxEnt[] entlist,
                             SxPos axis_pnt1,SxPos axis_pnt2,
                             double ang,bool attr,bool layer,
                             bool group,bool part)
        {
            try{
            if((SxSys.isViewer() == 1) && SxSys.check_viewer){
                throw SxException.createException(33);
            }
            // Twenty spare slots cover the header, the options line, IDEND, the axis lines and the
            // closing lines, on top of the packed id lines.
            string[] cmdlist = new string[entlist.Length + 20];
            SxCom com = SxSys.getSxCom();
            int pos = 0;

            SxSys.clear_str(cmdlist);

            cmdlist[pos++] = ";COPY5;ROT;@IOFF FEATURE;"+
                             "@IOFF CON;@IOFF DEL";
            // The flag options are built up in one slot, and pos advances only at the final HSCH
            // append.
            if(attr){
                cmdlist[pos] = ";@ION ATR";
            }else{
                cmdlist[pos] = ";@IOFF ATR";
            }
            if(layer){
                cmdlist[pos] += ";@ION LAY";
            }else{
                cmdlist[pos] += ";@IOFF LAY";
            }
            if(group){
                cmdlist[pos] += ";@ION GRM";
            }else{
                cmdlist[pos] += ";@IOFF GRM";
            }
            if(part){
                cmdlist[pos] += ";@ION CLA";
            }else{
                cmdlist[pos] += ";@IOFF CLA";
            }
            cmdlist[pos++] += ";@IOFF HSCH";

            SxEnt[] not_grp_list = getNotGrpList(entlist);
            SxEntGrp[] grp_list = getGrpList(entlist);

            // The non-group and group ids are written as in checkCollisions: WINID with the first
            // id, then continuation lines split at multiples of 5.
            if(not_grp_list != null){
                if(!not_grp_list[0].is3d){
                    throw SxException.createException(18);
                }

                cmdlist[pos++] = String.Format(CultureInfo.InvariantCulture, ";@WINID ID {0}",
                                 not_grp_list[0].id);
                for(int i=1;i<not_grp_list.Length;i++){
                    if(i%5 == 0){
                        pos++;
                        cmdlist[pos] = "";
                    }
                    cmdlist[pos] += String.Format(CultureInfo.InvariantCulture, "{0} ",
                                              not_grp_list[i].id);
                }
                pos++;
                cmdlist[pos++] = " IDEND";
            }

            if(grp_list != null){
                if(!grp_list[0].is3d){
                    throw SxException.createException(18);
                }

                for(int i=0;i<grp_list.Length;i++){
                    cmdlist[pos++] = String.Format(CultureInfo.InvariantCulture, ";@GRPID ID {0} IDEND",
                                              grp_list[i].id);
                }
            }

            // A single @GO closes the combined selection before the axis points and the angle
            // follow.
            cmdlist[pos++] = "@GO";
            cmdlist[pos++] = String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",
                                         axis_pnt1.x,
                                         axis_pnt1.y,
                                         axis_pnt1.z);
            cmdlist[pos++] = String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",
                                         axis_pnt2.x,
                                         axis_pnt2.y,
                                         axis_pnt2.z);
            // ang is in radians and is converted to degrees here, as in the instance version.
            cmdlist[pos++] = String.Format(CultureInfo.InvariantCulture, ".ANG {0:F8}",
                                    SxMatrix3.radToDeg(ang));
            cmdlist[pos++] = ".NUM 1";
            cmdlist[pos++] = ":";
            if(group){
                cmdlist[pos++] = ".SELECT-NUM /0/";
            }
            cmdlist[pos++] = ";@JVEND";
            // This call passes a third argument (false) to exec, as getMassList and getMass do;
            // the instance rotation uses the two-argument form.
            com.exec(cmdlist,true,false);
            }
            catch(SxException e){
                SxException.writeLog(e);
                throw e;
            }
            catch(Exception e){
                SxException.writeLog(e);
                throw e;
            }
        }

        /// <summary>
        /// List rotation with part fixed to false.
        /// </summary>
        public static void copyRotateRad(SxEnt[] entlist,
                             SxPos axis_pnt1,SxPos axis_pnt2,
                             double ang,bool attr,bool layer,
                             bool group)
        {
            if((SxSys.isViewer() == 1) && SxSys.check_viewer){
                throw SxException.createException(33);
            }
            copyRotateRad(entlist,axis_pnt1,axis_pnt2,ang,
                          attr,layer,group,false);
        }

        /// <summary>
        /// Degree-based wrapper: ang is converted to radians, and copyRotateRad converts it back to
        /// degrees for the command. For example, 90 becomes π/2 and is written as ".ANG
        /// 90.00000000".
        /// </summary>
        public SxEnt copyRotate(SxPos axis_pnt1,SxPos axis_pnt2,
                             double ang,
                             bool attr,bool layer,
                             bool group,bool part)
        {
            if((SxSys.isViewer() == 1) && SxSys.check_viewer){
                throw SxException.createException(33);
            }
            double ang2 = SxMatrix3.degToRad(ang);
            return copyRotateRad(axis_pnt1,axis_pnt2,ang2,
                                 attr,layer,group,part);
        }

        /// <summary>
        /// Degree-based rotated copy with part fixed to false.
        /// </summary>
        public SxEnt copyRotate(SxPos axis_pnt1,SxPos axis_pnt2,
                            double ang,bool attr,bool layer,
                            bool group)
        {
            if((SxSys.isViewer() == 1) && SxSys.check_viewer){
                throw SxException.createException(33);
            }
            return copyRotate(axis_pnt1,axis_pnt2,ang,attr,layer,
                              group,false);
        }

        /// <summary>
        /// Degree-based rotation of a list: ang is converted to radians before delegating to the
        /// static copyRotateRad.
        /// </summary>
        public static void copyRotate(SxEnt[] entlist,
                             SxPos axis_pnt1,SxPos axis_pnt2,
                             double ang,bool attr,bool layer,
                             bool group,bool part)
        {
            if((SxSys.isViewer() == 1) && SxSys.check_viewer){
                throw SxException.createException(33);
            }
            double ang2 = SxMatrix3.degToRad(ang);
            copyRotateRad(entlist,axis_pnt1,axis_pnt2,ang2,
                             attr,layer,group,part);
        }

        /// <summary>
        /// Degree-based list rotation with part fixed to false.
        /// </summary>
        public static void copyRotate(SxEnt[] entlist,
                             SxPos axis_pnt1,SxPos axis_pnt2,
                             double ang,bool attr,bool layer,
                             bool group)
        {
            if((SxSys.isViewer() == 1) && SxSys.check_viewer){
                throw SxException.createException(33);
            }
            copyRotate(entlist,axis_pnt1,axis_pnt2,ang,attr,layer,
                       group,false);
        }

        /// <summary>
        /// Makes one mirrored copy of this entity across the plane through the three given points,
        /// and returns it the same way copyRotateRad does. The first line switches off FEATURE and
        /// DEL but has no CON switch.
        /// </summary>
        public SxEnt copyMirror(SxPos plane_pnt1,SxPos plane_pnt2,
                         SxPos plane_pnt3,bool attr,bool layer,
                         bool group,bool part)
        {
            try{
            if((SxSys.isViewer() == 1) && SxSys.check_viewer){
                throw SxException.createException(33);
            }
            // Slots 0 to 8 are used; slot 7 is set only when group is true.
            string[] cmdlist = new string[15];
            SxCom com = SxSys.getSxCom();
            SxEnt ans = null;

            SxSys.clear_str(cmdlist);

            if(!is3d){
                throw SxException.createException(18);
            }

            cmdlist[0] = ";COPY5;MIR;"+
                         "@IOFF FEATURE;@IOFF DEL";
            if(attr){
                cmdlist[1] = ";@ION ATR";
            }else{
                cmdlist[1] = ";@IOFF ATR";
            }
            if(layer){
                cmdlist[1] += ";@ION LAY";
            }else{
                cmdlist[1] += ";@IOFF LAY";
            }
            if(group){
                cmdlist[1] += ";@ION GRM";
            }else{
                cmdlist[1] += ";@IOFF GRM";
            }
            if(part){
                cmdlist[1] += ";@ION CLA";
            }else{
                cmdlist[1] += ";@IOFF CLA";
            }
            cmdlist[1] += ";@IOFF HSCH";
            if(this is SxEntGrp){
                cmdlist[2] = String.Format(CultureInfo.InvariantCulture, "@GRPID ID {0} IDEND",
                                                     id);
            }else{
                cmdlist[2] = String.Format(CultureInfo.InvariantCulture, "@WINID ID {0} IDEND",
                                                     id);
            }
            cmdlist[3] = "@GO";
            // The three points are written in order as plane_pnt1, plane_pnt2 and plane_pnt3, each
            // with eight decimals.
            cmdlist[4] = String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",
                                         plane_pnt1.x,
                                         plane_pnt1.y,
                                         plane_pnt1.z);
            cmdlist[5] = String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",
                                         plane_pnt2.x,
                                         plane_pnt2.y,
                                         plane_pnt2.z);
            cmdlist[6] = String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",
                                         plane_pnt3.x,
                                         plane_pnt3.y,
                                         plane_pnt3.z);
            if(group){
                cmdlist[7] = ".SELECT-NUM /0/";
            }
            cmdlist[8] = ";@JVEND";
            com.exec(cmdlist,true);
            SxEnt[] list = null;
            // The result is chosen by subtype with the same rules as copyRotateRad: type 87
            // segments use the FC list, and groups return null.
            if(this is SxEntSeg){
                if(this.type == 87){
                    list = com.getEntFCList();
                }else{
                    list = com.getEntSegList();
                }
            }else if(this is SxEntPart){
                list = com.getEntPartList();
            }else if(this is SxEntRPart){
                list = com.getEntRPartList();
            }else if(this is SxEntRefer){
                list = com.getEntReferList();
            }else if(this is SxEntGrp){
                list = null;
            }
            if(list != null){
                ans = list[0];
            }
            return ans;
            }
            catch(SxException e){
                SxException.writeLog(e);
                throw e;
            }
            catch(Exception e){
                SxException.writeLog(e);
                throw e;
            }
        }
    }
}
