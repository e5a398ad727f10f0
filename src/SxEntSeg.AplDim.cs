using System;
using System.Globalization;

namespace sxnet
{
    /// <summary>
    /// Contains informations about dimensioning.
    /// </summary>
    public partial class SxEntSeg : SxEnt
    {

        /// <summary> 
        /// APLDIMANG command is used to dimension the angle between edges.
        /// </summary>
        /// <param name="obj1">The edge which indicates a first dimension point.</param>
        /// <param name="obj2">The edge which indicates a second dimension point.</param>
        /// <param name="pos">The point to arrange dimension value.</param>
        /// <param name="tol1">The strings that indicates the upper tolerance.</param>
        /// <param name="tol2">The strings that indicates the lower tolerance.</param>
        /// <param name="angle">The angle of dimension line.
        /// The angle is measured from the horizontal line clockwise.</param>
        /// <exception cref="sxnet.SxException">Thrown if obj1 is not an edge.</exception>
        /// <exception cref="sxnet.SxException">Thrown if obj2 is not an edge.</exception>
        /// <example>
        ///  The following example dimensions the angle between a line and a circle 
        ///  using the APLDIMANG command.
        ///  <code>
        ///  SxEntSeg tmp;
        ///  SxEdge tmp1,tmp2;
        ///  tmp1 = SxEdge.get(31);
        ///  tmp2 = SxEdge.get(178234);
        ///  tmp = SxEntSeg.createAplDimAng(tmp1,tmp2,new SxPos(90,120,0),"0.05", "0.05",50);
        ///  </code>
        /// </example>
        internal static SxEntSeg createAplDimAng(object obj1, object obj2, SxPos pos, string tol1, string tol2, double angle)
        {
            // The tolerance, angle and pick lines are collected into one script in a fixed order
            // and run in a single exec call. The order is OSB/FIX header, .TOL, .ANG, the first
            // @ENT pick, the second @ENT pick, the @POS placement, then ;@JVEND. At most 8 of the
            // 20 slots are used.
            try
            {
                string[] str = new string[20];
                SxCom com = SxSys.getSxCom();
                int i = 0;
                SxPos pos1 = new SxPos();

                SxSys.clear_str(str);

                str[i++] = ";DIMAPL;OSB;FIX";

                if (tol1.Length != 0 && tol2.Length != 0)
                    str[i++] = string.Format(CultureInfo.InvariantCulture, " .TOL  /{0}//{1} /", tol1.Replace(@"/", @"//").Replace("±", "*"), tol2.Replace(@"/", @"//").Replace("±", "*"));
                else
                    str[i++] = string.Format(CultureInfo.InvariantCulture, " .TOL  /{0}{1} /", tol1.Replace(@"/", @"//").Replace("±", "*"), tol2.Replace(@"/", @"//").Replace("±", "*"));

                // The FIX header takes this .ANG line, written with 8 decimals, so 50 becomes
                // ".ANG 50.00000000". It comes after the .TOL line.
                str[i++] = string.Format(CultureInfo.InvariantCulture, ".ANG {0:F8}", angle);


                // Each picked entity is preceded by its own @ENT marker, so obj1 and obj2 are sent
                // in the order given.
                str[i++] = "@ENT";

                // The branch is chosen by the full type name that ToString returns, not by the
                // runtime type. An object whose ToString gives any other text falls to default and
                // throws exception 3, and a null obj1 throws NullReferenceException, which is also
                // mapped to exception 3.
                switch (obj1.ToString())
                {
                    case "sxnet.SxEdge":
                        try
                        {
                            pos1 = ((SxEdge)obj1).getMiddlePoint();
                            str[i++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} P {4:F8} {5:F8} {6:F8} IDEND", ((SxEdge)obj1).id, ((SxEdge)obj1).prmno, ((SxEdge)obj1).edgeno, ((SxEdge)obj1).csgsol, pos1.x, pos1.y, pos1.z);
                        }
                        catch (Exception)
                        {
                            str[i++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} IDEND", ((SxEdge)obj1).id, ((SxEdge)obj1).prmno, ((SxEdge)obj1).edgeno, ((SxEdge)obj1).csgsol);
                        }
                        break;

                    case "sxnet.SxEntSeg":
                        try
                        {
                            pos1 = ((SxEntSeg)obj1).getMiddlePoint();
                            str[i++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} P {1:F8} {2:F8} {3:F8} IDEND", ((SxEntSeg)obj1).id, pos1.x, pos1.y, pos1.z);
                        }
                        catch (Exception)
                        {
                            str[i++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} IDEND", ((SxEntSeg)obj1).id);
                        }
                        break;

                    default:
                        throw SxException.createException(3);
                }


                str[i++] = "@ENT";

                switch (obj2.ToString())
                {

                    case "sxnet.SxEdge":
                        try
                        {
                            pos1 = ((SxEdge)obj2).getMiddlePoint();
                            str[i++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} P {4:F8} {5:F8} {6:F8} IDEND", ((SxEdge)obj2).id, ((SxEdge)obj2).prmno, ((SxEdge)obj2).edgeno, ((SxEdge)obj2).csgsol, pos1.x, pos1.y, pos1.z);
                        }
                        catch (Exception)
                        {
                            str[i++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} IDEND", ((SxEdge)obj2).id, ((SxEdge)obj2).prmno, ((SxEdge)obj2).edgeno, ((SxEdge)obj2).csgsol);
                        }
                        break;

                    case "sxnet.SxEntSeg":
                        try
                        {
                            pos1 = ((SxEntSeg)obj2).getMiddlePoint();
                            str[i++] = string.Format(CultureInfo.InvariantCulture, "@PICKID  ID {0:D} P {1:F8} {2:F8} {3:F8} IDEND", ((SxEntSeg)obj2).id, pos1.x, pos1.y, pos1.z);
                        }
                        catch (Exception)
                        {
                            str[i++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} IDEND", ((SxEntSeg)obj2).id);
                        }
                        break;

                    default:
                        throw SxException.createException(3);
                }

                // The placement point is written with 8 decimals and a trailing comma. It follows
                // both picks, and ;@JVEND closes the script.
                str[i++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT  X {0:F8} Y {1:F8} Z {2:F8},", pos.x, pos.y, pos.z);
                str[i++] = ";@JVEND";


                // The created dimension is read back from the executor and cast to SxEntSeg.
                com.exec(str, true);
                return (SxEntSeg)com.getEnt();
            }
            catch (SxException e)
            {
                SxException.writeLog(e);
                throw e;
            }
            catch (NullReferenceException)
            {
                throw SxException.createException(3);
            }
            catch (Exception e1)
            {
                SxException.writeLog(e1);
                throw e1;
            }
        }


        /// <summary>
        /// APLDIMREC command is used to dimension a rectangle having height and width.
        /// It is used to dimension a hole in a drawing. 
        /// </summary>
        /// <param name="obj1">The edge which indicates a first dimension point.</param>
        /// <param name="obj2">The edge which indicates a second dimension point.</param>
        /// <param name="pos">The point to arrange dimension value.</param>
        /// <param name="tol1">The strings that indicates the upper tolerance.</param>
        /// <param name="tol2">The strings that indicates the lower tolerance.</param>
        /// <exception cref="sxnet.SxException">Thrown if obj1 is not an edge.</exception>
        /// <exception cref="sxnet.SxException">Thrown if obj2 is not an edge.</exception>
        /// <example>
        ///  The following example dimensions a line using the APLDIMREC command.
        ///  <code>
        ///  SxEntSeg tmp;
        ///  SxEdge tmp1,tmp2;
        ///  tmp1 = SxEdge.get(31);
        ///  tmp2 = SxEdge.get(178234);
        ///  tmp = SxEntSeg.createAplDimRectHole(tmp1,tmp2,new SxPos(90,120, 0),"0.05", "0.05");
        ///  </code>
        /// </example>
        internal static SxEntSeg createAplDimRectHole(object obj1, object obj2, SxPos pos,string tol1, string tol2)
        {
            // This builds the same script as the angle dimension but with the OSC/OPT header and
            // without an .ANG line. At most 7 of the 20 slots are used.
            try
            {
                string[] str = new string[20];
                SxCom com = SxSys.getSxCom();
                int i = 0;
                SxPos pos1 = new SxPos();

                SxSys.clear_str(str);

                // OPT leaves the dimension line angle free; the overload with an angle sends FIX
                // together with .ANG.
                str[i++] = ";DIMAPL;OSC;OPT";

                if (tol1.Length != 0 && tol2.Length != 0)
                    str[i++] = string.Format(CultureInfo.InvariantCulture, " .TOL  /{0}//{1} /", tol1.Replace(@"/", @"//").Replace("±", "*"), tol2.Replace(@"/", @"//").Replace("±", "*"));
                else
                    str[i++] = string.Format(CultureInfo.InvariantCulture, " .TOL  /{0}{1} /", tol1.Replace(@"/", @"//").Replace("±", "*"), tol2.Replace(@"/", @"//").Replace("±", "*"));

                str[i++] = "@ENT";

                switch (obj1.ToString())
                {
                    case "sxnet.SxEdge":
                        try
                        {
                            pos1 = ((SxEdge)obj1).getMiddlePoint();
                            str[i++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} P {4:F8} {5:F8} {6:F8} IDEND", ((SxEdge)obj1).id, ((SxEdge)obj1).prmno, ((SxEdge)obj1).edgeno, ((SxEdge)obj1).csgsol, pos1.x, pos1.y, pos1.z);
                        }
                        catch (Exception)
                        {
                            str[i++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} IDEND", ((SxEdge)obj1).id, ((SxEdge)obj1).prmno, ((SxEdge)obj1).edgeno, ((SxEdge)obj1).csgsol);
                        }
                        break;

                    case "sxnet.SxEntSeg":
                        try
                        {
                            pos1 = ((SxEntSeg)obj1).getMiddlePoint();
                            str[i++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} P {1:F8} {2:F8} {3:F8} IDEND", ((SxEntSeg)obj1).id, pos1.x, pos1.y, pos1.z);
                        }
                        catch (Exception)
                        {
                            str[i++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} IDEND", ((SxEntSeg)obj1).id);
                        }
                        break;

                    default:
                        throw SxException.createException(3);
                }

                str[i++] = "@ENT";

                switch (obj2.ToString())
                {

                    case "sxnet.SxEdge":
                        try 
                        {
                            pos1 = ((SxEdge)obj2).getMiddlePoint();
                            str[i++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} P {4:F8} {5:F8} {6:F8} IDEND", ((SxEdge)obj2).id, ((SxEdge)obj2).prmno, ((SxEdge)obj2).edgeno, ((SxEdge)obj2).csgsol, pos1.x, pos1.y, pos1.z);
                        }
                        catch (Exception)
                        {
                            str[i++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} IDEND", ((SxEdge)obj2).id, ((SxEdge)obj2).prmno, ((SxEdge)obj2).edgeno, ((SxEdge)obj2).csgsol);
                        }
                        break;

                    case "sxnet.SxEntSeg":
                        try 
                        {
                            pos1 = ((SxEntSeg)obj2).getMiddlePoint();
                            str[i++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} P {1:F8} {2:F8} {3:F8} IDEND", ((SxEntSeg)obj2).id, pos1.x, pos1.y, pos1.z);
                        }
                        catch (Exception)
                        {
                            str[i++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} IDEND", ((SxEntSeg)obj2).id);
                        }
                        break;

                    default:
                        throw SxException.createException(3);
                }

                str[i++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT  X {0:F8} Y {1:F8} Z {2:F8},", pos.x, pos.y, pos.z);
                str[i++] = ";@JVEND";


                com.exec(str, true);
                return (SxEntSeg)com.getEnt();
            }
            catch (SxException e)
            {
                SxException.writeLog(e);
                throw e;
            }
            catch (NullReferenceException)
            {
                throw SxException.createException(3);
            }
            catch (Exception e1)
            {
                SxException.writeLog(e1);
                throw e1;
            }
        }

        /// <summary>
        /// APLDIMREC command is used to dimension a rectangle having height and width.
        /// It is used to dimension a hole in a drawing. 
        /// The method is overloaded since the angle of dimension line can be set.
        /// </summary>
        /// <param name="obj1">The edge which indicates a first dimension point.</param>
        /// <param name="obj2">The edge which indicates a second dimension point.</param>
        /// <param name="pos">The point to arrange dimension value.</param>
        /// <param name="tol1">The strings that indicates the upper tolerance.</param>
        /// <param name="tol2">The strings that indicates the lower tolerance.</param>
        /// <param name="angle">The angle of dimension line.
        ///  The angle is measured from the horizontal line clockwise.</param>
        /// <exception cref="sxnet.SxException">Thrown if obj1 is not an edge.</exception>
        /// <exception cref="sxnet.SxException">Thrown if obj2 is not an edge.</exception>
        /// <example>
        ///  The following example dimensions a line using the APLDIMREC command.
        ///  <code>
        ///  SxEntSeg tmp;
        ///  SxEdge tmp1,tmp2;
        ///  tmp1 = SxEdge.get(31);
        ///  tmp2 = SxEdge.get(178234);
        ///  tmp = SxEntSeg.createAplDimRectHole(tmp1,tmp2,new SxPos(90,120,0),"0.05", "0.05",50);
        ///  </code>
        /// </example>
        internal static SxEntSeg createAplDimRectHole(object obj1, object obj2, SxPos pos, string tol1, string tol2, double angle)
        {
            // This is the OSC variant with a fixed angle: the FIX header, then .TOL, then .ANG,
            // then both picks.
            try
            {
                string[] str = new string[20];
                SxCom com = SxSys.getSxCom();
                int i = 0;
                SxPos pos1 = new SxPos();

                SxSys.clear_str(str);

                str[i++] = ";DIMAPL;OSC;FIX";

                if (tol1.Length != 0 && tol2.Length != 0)
                    str[i++] = string.Format(CultureInfo.InvariantCulture, " .TOL  /{0}//{1} /", tol1.Replace(@"/", @"//").Replace("±", "*"), tol2.Replace(@"/", @"//").Replace("±", "*"));
                else
                    str[i++] = string.Format(CultureInfo.InvariantCulture, " .TOL  /{0}{1} /", tol1.Replace(@"/", @"//").Replace("±", "*"), tol2.Replace(@"/", @"//").Replace("±", "*"));

                str[i++] = string.Format(CultureInfo.InvariantCulture, ".ANG {0:F8}", angle);


                str[i++] = "@ENT";

                switch (obj1.ToString())
                {
                    case "sxnet.SxEdge":
                        try
                        {
                            pos1 = ((SxEdge)obj1).getMiddlePoint();
                            str[i++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} P {4:F8} {5:F8} {6:F8} IDEND", ((SxEdge)obj1).id, ((SxEdge)obj1).prmno, ((SxEdge)obj1).edgeno, ((SxEdge)obj1).csgsol, pos1.x, pos1.y, pos1.z);
                        }
                        catch (Exception)
                        {
                            str[i++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} IDEND", ((SxEdge)obj1).id, ((SxEdge)obj1).prmno, ((SxEdge)obj1).edgeno, ((SxEdge)obj1).csgsol);
                        }
                        break;

                    case "sxnet.SxEntSeg":
                        try
                        {
                            pos1 = ((SxEntSeg)obj1).getMiddlePoint();
                            str[i++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} P {1:F8} {2:F8} {3:F8} IDEND", ((SxEntSeg)obj1).id, pos1.x, pos1.y, pos1.z);
                        }
                        catch (Exception)
                        {
                            str[i++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} IDEND", ((SxEntSeg)obj1).id);
                        }
                        break;

                    default:
                        throw SxException.createException(3);
                }

                str[i++] = "@ENT";

                switch (obj2.ToString())
                {

                    case "sxnet.SxEdge":
                        try
                        {
                            pos1 = ((SxEdge)obj2).getMiddlePoint();
                            str[i++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} P {4:F8} {5:F8} {6:F8} IDEND", ((SxEdge)obj2).id, ((SxEdge)obj2).prmno, ((SxEdge)obj2).edgeno, ((SxEdge)obj2).csgsol, pos1.x, pos1.y, pos1.z);
                        }
                        catch (Exception)
                        {
                            str[i++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} IDEND", ((SxEdge)obj2).id, ((SxEdge)obj2).prmno, ((SxEdge)obj2).edgeno, ((SxEdge)obj2).csgsol);
                        }
                        break;

                    case "sxnet.SxEntSeg":
                        try
                        {
                            pos1 = ((SxEntSeg)obj2).getMiddlePoint();
                            str[i++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} P {1:F8} {2:F8} {3:F8} IDEND", ((SxEntSeg)obj2).id, pos1.x, pos1.y, pos1.z);
                        }
                        catch (Exception)
                        {
                            str[i++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} IDEND", ((SxEntSeg)obj2).id);
                        }
                        break;

                    default:
                        throw SxException.createException(3);
                }

                str[i++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT  X {0:F8} Y {1:F8} Z {2:F8},", pos.x, pos.y, pos.z);
                str[i++] = ";@JVEND";

                com.exec(str, true);
                return (SxEntSeg)com.getEnt();
            }
            catch (SxException e)
            {
                SxException.writeLog(e);
                throw e;
            }
            catch (NullReferenceException)
            {
                throw SxException.createException(3);
            }
            catch (Exception e1)
            {
                SxException.writeLog(e1);
                throw e1;
            }
        }

        /// <summary>
        /// APLDIMLOC command is used to dimension the radius or diameter of a circle or an arc.
        /// </summary>
        /// <param name="obj1">The edge which indicates a first dimension point.</param>
        /// <param name="obj2">The edge which indicates a second dimension point.</param>
        /// <param name="pos">The point to arrange dimension value.</param>
        /// <param name="tol1">The strings that indicates the upper tolerance.</param>
        /// <param name="tol2">The strings that indicates the lower tolerance.</param>
        /// <exception cref="sxnet.SxException">Thrown if obj1 is not an edge.</exception>
        /// <exception cref="sxnet.SxException">Thrown if obj2 is not an edge.</exception>
        /// <example>
        ///  The following example dimensions a line using the APLDIMLOC command.
        ///  <code>
        ///  SxEntSeg tmp;
        ///  SxEdge tmp1,tmp2;
        ///  tmp1 = SxEdge.get(31);
        ///  tmp2 = SxEdge.get(178234);
        ///  tmp = SxEntSeg.createAplDimLongCir(tmp1,tmp2,new SxPos(90,120,0),"0.05", "0.05");
        ///  </code>
        /// </example>
        internal static SxEntSeg createAplDimLongCir(object obj1, object obj2, SxPos pos, string tol1, string tol2)
        {
            // This builds the same script with the OSD/OPT header and no .ANG line.
            try
            {
                string[] str = new string[20];
                SxCom com = SxSys.getSxCom();
                int i = 0;
                SxPos pos1 = new SxPos();

                SxSys.clear_str(str);

                str[i++] = ";DIMAPL;OSD;OPT";

                if (tol1.Length != 0 && tol2.Length != 0)
                    str[i++] = string.Format(CultureInfo.InvariantCulture, " .TOL  /{0}//{1} /", tol1.Replace(@"/", @"//").Replace("±", "*"), tol2.Replace(@"/", @"//").Replace("±", "*"));
                else
                    str[i++] = string.Format(CultureInfo.InvariantCulture, " .TOL  /{0}{1} /", tol1.Replace(@"/", @"//").Replace("±", "*"), tol2.Replace(@"/", @"//").Replace("±", "*"));

                str[i++] = "@ENT";

                switch (obj1.ToString())
                {
                    case "sxnet.SxEdge":
                        try
                        {
                            pos1 = ((SxEdge)obj1).getMiddlePoint();
                            str[i++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} P {4:F8} {5:F8} {6:F8} IDEND", ((SxEdge)obj1).id, ((SxEdge)obj1).prmno, ((SxEdge)obj1).edgeno, ((SxEdge)obj1).csgsol, pos1.x, pos1.y, pos1.z);
                        }
                        catch (Exception)
                        {
                            str[i++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} IDEND", ((SxEdge)obj1).id, ((SxEdge)obj1).prmno, ((SxEdge)obj1).edgeno, ((SxEdge)obj1).csgsol);
                        }
                        break;

                    case "sxnet.SxEntSeg":
                        try
                        {
                            pos1 = ((SxEntSeg)obj1).getMiddlePoint();
                            str[i++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} P {1:F8} {2:F8} {3:F8} IDEND", ((SxEntSeg)obj1).id, pos1.x, pos1.y, pos1.z);
                        }
                        catch (Exception)
                        {
                            str[i++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} IDEND", ((SxEntSeg)obj1).id);
                        }
                        break;

                    default:
                        throw SxException.createException(3);
                }

                str[i++] = "@ENT";

                switch (obj2.ToString())
                {

                    case "sxnet.SxEdge":
                        try
                        {
                            pos1 = ((SxEdge)obj2).getMiddlePoint();
                            str[i++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} P {4:F8} {5:F8} {6:F8} IDEND", ((SxEdge)obj2).id, ((SxEdge)obj2).prmno, ((SxEdge)obj2).edgeno, ((SxEdge)obj2).csgsol, pos1.x, pos1.y, pos1.z);
                        }
                        catch (Exception)
                        {
                            str[i++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} IDEND", ((SxEdge)obj2).id, ((SxEdge)obj2).prmno, ((SxEdge)obj2).edgeno, ((SxEdge)obj2).csgsol);
                        }
                        break;

                    case "sxnet.SxEntSeg":
                        try
                        {
                            pos1 = ((SxEntSeg)obj2).getMiddlePoint();
                            str[i++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} P {1:F8} {2:F8} {3:F8} IDEND", ((SxEntSeg)obj2).id, pos1.x, pos1.y, pos1.z);
                        }
                        catch (Exception)
                        {
                            str[i++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} IDEND", ((SxEntSeg)obj2).id);
                        }
                        break;

                    default:
                        throw SxException.createException(3);
                }

                str[i++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT  X {0:F8} Y {1:F8} Z {2:F8},", pos.x, pos.y, pos.z);
                str[i++] = ";@JVEND";


                com.exec(str, true);
                return (SxEntSeg)com.getEnt();
            }
            catch (SxException e)
            {
                SxException.writeLog(e);
                throw e;
            }
            catch (NullReferenceException)
            {
                throw SxException.createException(3);
            }
            catch (Exception e1)
            {
                SxException.writeLog(e1);
                throw e1;
            }
        }

        /// <summary>
        /// APLDIMLOC command is used to dimension the radius or diameter of a circle or an arc.
        /// The method is overloaded since the angle of dimension line can be set.
        /// </summary>
        /// <param name="obj1">The edge which indicates a first dimension point.</param>
        /// <param name="obj2">The edge which indicates a second dimension point.</param>
        /// <param name="pos">The point to arrange dimension value.</param>
        /// <param name="tol1">The strings that indicates the upper tolerance.</param>
        /// <param name="tol2">The strings that indicates the lower tolerance.</param>
        /// <param name="angle">The angle of dimension line.
        /// The angle is measured from the horizontal line clockwise.</param>
        /// <exception cref="sxnet.SxException">Thrown if obj1 is not an edge.</exception>
        /// <exception cref="sxnet.SxException">Thrown if obj2 is not an edge.</exception>
        /// <example>
        ///  The following example dimensions a line using the APLDIMLOC command.
        ///  <code>
        ///  SxEntSeg tmp;
        ///  SxEdge tmp1,tmp2;
        ///  tmp1 = SxEdge.get(31);
        ///  tmp2 = SxEdge.get(178234);
        ///  tmp = SxEntSeg.createAplDimLongCir(tmp1,tmp2,new SxPos(90,120,0),"0.05", "0.05",50);
        ///  </code>
        /// </example>
        internal static SxEntSeg createAplDimLongCir(object obj1, object obj2, SxPos pos, string tol1, string tol2, double angle)
        {
            // This is the OSD variant with a fixed angle: the FIX header, then .TOL, then .ANG,
            // then both picks.
            try
            {
                string[] str = new string[20];
                SxCom com = SxSys.getSxCom();
                int i = 0;
                SxPos pos1 = new SxPos();

                SxSys.clear_str(str);

                str[i++] = ";DIMAPL;OSD;FIX";

                if (tol1.Length != 0 && tol2.Length != 0)
                    str[i++] = string.Format(CultureInfo.InvariantCulture, " .TOL  /{0}//{1} /", tol1.Replace(@"/", @"//").Replace("±", "*"), tol2.Replace(@"/", @"//").Replace("±", "*"));
                else
                    str[i++] = string.Format(CultureInfo.InvariantCulture, " .TOL  /{0}{1} /", tol1.Replace(@"/", @"//").Replace("±", "*"), tol2.Replace(@"/", @"//").Replace("±", "*"));

                str[i++] = string.Format(CultureInfo.InvariantCulture, ".ANG {0:F8}", angle);

                str[i++] = "@ENT";

                switch (obj1.ToString())
                {
                    case "sxnet.SxEdge":
                        try
                        {
                            pos1 = ((SxEdge)obj1).getMiddlePoint();
                            str[i++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} P {4:F8} {5:F8} {6:F8} IDEND", ((SxEdge)obj1).id, ((SxEdge)obj1).prmno, ((SxEdge)obj1).edgeno, ((SxEdge)obj1).csgsol, pos1.x, pos1.y, pos1.z);
                        }
                        catch (Exception)
                        {
                            str[i++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} IDEND", ((SxEdge)obj1).id, ((SxEdge)obj1).prmno, ((SxEdge)obj1).edgeno, ((SxEdge)obj1).csgsol);
                        }
                        break;

                    case "sxnet.SxEntSeg":
                        try
                        {
                            pos1 = ((SxEntSeg)obj1).getMiddlePoint();
                            str[i++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} P {1:F8} {2:F8} {3:F8} IDEND", ((SxEntSeg)obj1).id, pos1.x, pos1.y, pos1.z);
                        }
                        catch (Exception)
                        {
                            str[i++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} IDEND", ((SxEntSeg)obj1).id);
                        }
                        break;

                    default:
                        throw SxException.createException(3);
                }

                str[i++] = "@ENT";

                switch (obj2.ToString())
                {

                    case "sxnet.SxEdge":
                        try
                        {
                            pos1 = ((SxEdge)obj2).getMiddlePoint();
                            str[i++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} P {4:F8} {5:F8} {6:F8} IDEND", ((SxEdge)obj2).id, ((SxEdge)obj2).prmno, ((SxEdge)obj2).edgeno, ((SxEdge)obj2).csgsol, pos1.x, pos1.y, pos1.z);
                        }
                        catch (Exception)
                        {
                            str[i++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} IDEND", ((SxEdge)obj2).id, ((SxEdge)obj2).prmno, ((SxEdge)obj2).edgeno, ((SxEdge)obj2).csgsol);
                        }
                        break;

                    case "sxnet.SxEntSeg":
                        try
                        {
                            pos1 = ((SxEntSeg)obj2).getMiddlePoint();
                            str[i++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} P {1:F8} {2:F8} {3:F8} IDEND", ((SxEntSeg)obj2).id, pos1.x, pos1.y, pos1.z);
                        }
                        catch (Exception)
                        {
                            str[i++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} IDEND", ((SxEntSeg)obj2).id);
                        }
                        break;

                    default:
                        throw SxException.createException(3);
                }

                str[i++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT  X {0:F8} Y {1:F8} Z {2:F8},", pos.x, pos.y, pos.z);
                str[i++] = ";@JVEND";

                com.exec(str, true);
                return (SxEntSeg)com.getEnt();
            }
            catch (SxException e)
            {
                SxException.writeLog(e);
                throw e;
            }
            catch (NullReferenceException)
            {
                throw SxException.createException(3);
            }
            catch (Exception e1)
            {
                SxException.writeLog(e1);
                throw e1;
            }
        }

        /// <summary>
        /// APLDIMLEN command is used to dimension the arc length of an arc or a conical surface.
        /// </summary>
        /// <param name="obj">The edge which represents a dimension point, or the entseg which represents a surface.</param>
        /// <param name="pos">The point to arrange dimension value.</param>
        /// <param name="tol1">The strings that indicates the upper tolerance.</param>
        /// <param name="tol2">The strings that indicates the lower tolerance.</param>
        /// <param name="arcdisp">Indicates whether to display the arc notation in the dimension value.</param>
        /// <param name="type">The dimension type between a center angle and an arc; true/false => OSE/OSF</param>
        /// <exception cref="sxnet.SxException">Thrown if the obj is not an edge or an entseg.</exception>
        /// <example>
        ///  The following example dimensions an arc using the APLDIMLEN command.
        ///  <code>
        ///  SxEntSeg tmp;
        ///  SxEdge tmp1,tmp2,tmp3;
        ///  tmp1 = SxEdge.get(31);
        ///  tmp2 = SxEdge.get(178234);
        ///  tmp3 = SxEdge.get(45673);
        ///  tmp = SxEntSeg.createAplDimArcleng(tmp1,new SxPos(90, 60, 0),"0.05", "0.05",false,false);
        /// </code>
        /// </example>

        public static SxEntSeg createAplDimArcleng(object obj, SxPos pos, string tol1, string tol2, bool arcdisp, bool type)
        {
            try
            {
                // Dimension creation is refused with exception 33 when running as a viewer and the
                // viewer check is enabled. This happens before any script is built.
                if (SxSys.isViewer() == 1 && SxSys.check_viewer) throw SxException.createException(33);

                string[] str = new string[20];
                SxCom com = SxSys.getSxCom();
                int i = 0;
                SxPos pos1 = new SxPos();

                string p_tol1 = null;
                string p_tol2 = null;

                p_tol1 = tol1;
                p_tol2 = tol2;

                // Unlike the edge-pair methods, null tolerances are treated as empty here, so they
                // produce " .TOL  / /" instead of an exception.
                if (p_tol1 == null) p_tol1 = "";
                if (p_tol2 == null) p_tol2 = "";

                // The header is assembled in one slot across two statements. Only the second
                // statement advances i, so type=true with arcdisp=false yields the single line
                // ";DIMAPL;OSE;ALL;OPT;NON".
                if (type)
                    str[i] = ";DIMAPL;OSE";
                else
                    str[i] = ";DIMAPL;OSF";

                if (arcdisp)
                    str[i++] += ";ALL;OPT;DSP";
                else
                    str[i++] += ";ALL;OPT;NON";

                if (p_tol1.Length != 0 && p_tol2.Length != 0)
                    str[i++] = string.Format(CultureInfo.InvariantCulture, " .TOL  /{0}//{1} /", p_tol1.Replace(@"/", @"//").Replace("±", "*"), p_tol2.Replace(@"/", @"//").Replace("±", "*"));
                else
                    str[i++] = string.Format(CultureInfo.InvariantCulture, " .TOL  /{0}{1} /", p_tol1.Replace(@"/", @"//").Replace("±", "*"), p_tol2.Replace(@"/", @"//").Replace("±", "*"));


                str[i++] = "@ENT";

                switch (obj.ToString())
                {
                    case "sxnet.SxEdge":
                        // An edge is accepted only if its edge_type is SEGTYPE_CONE; any other
                        // edge throws exception 18 before anything is executed.
                        if (((SxEdge)obj).edge_type != SxGeom.TYPE_ARC3D) throw SxException.createException(18);
                        try
                        {
                            pos1 = ((SxEdge)obj).getMiddlePoint();
                            str[i++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} P {4:F8} {5:F8} {6:F8} IDEND", ((SxEdge)obj).id, ((SxEdge)obj).prmno, ((SxEdge)obj).edgeno, ((SxEdge)obj).csgsol, pos1.x, pos1.y, pos1.z);
                        }
                        catch (Exception)
                        {
                            str[i++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} IDEND", ((SxEdge)obj).id, ((SxEdge)obj).prmno, ((SxEdge)obj).edgeno, ((SxEdge)obj).csgsol);
                        }
                        break;

                    case "sxnet.SxEntSeg":
                        // An SxEntSeg is accepted only if its Type is 5; otherwise exception 18 is
                        // thrown.
                        if (((SxEntSeg)obj).Type != 5) throw SxException.createException(18);
                        try
                        {
                            pos1 = ((SxEntSeg)obj).getMiddlePoint();
                            str[i++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} P {1:F8} {2:F8} {3:F8} IDEND", ((SxEntSeg)obj).id, pos1.x, pos1.y, pos1.z);
                        }
                        catch (Exception)
                        {
                            str[i++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} IDEND", ((SxEntSeg)obj).id);
                        }
                        break;

                    default:
                        throw SxException.createException(3);

                }
                // A single placement point follows the pick, and this line puts a space before the
                // trailing comma.
                str[i++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT  X {0:F8} Y {1:F8} Z {2:F8} ,", pos.x, pos.y, pos.z);
                str[i++] = ";@JVEND";

                com.exec(str, true);
                return (SxEntSeg)com.getEnt();
            }
            catch (SxException e)
            {
                SxException.writeLog(e);
                throw e;
            }
            catch (NullReferenceException)
            {
                throw SxException.createException(3);
            }
            catch (Exception e1)
            {
                SxException.writeLog(e1);
                throw e1;
            }
        }

        /// <summary>
        /// APLDIMLEN command is used to dimension the arc length of an arc or a conical surface.
        /// The method is overloaded since the dimension points can be set.
        /// </summary>
        /// <param name="obj">The edge which represents a dimension point, or the entseg which represents a surface.</param>
        /// <param name="pnt1">The start point of dimension line.</param>
        /// <param name="pnt2">The end point of dimension line.</param>
        /// <param name="pnt3">The point to arrange dimension value up or down from dimension line.</param>
        /// <param name="tol1">The strings that indicates the upper tolerance.</param>
        /// <param name="tol2">The strings that indicates the lower tolerance.</param>
        /// <param name="arcdisp">Indicates whether to display the arc notation in the dimension value.</param>
        /// <param name="type">The dimension type between a center angle and an arc; true/false => OSE/OSF</param>
        /// <exception cref="sxnet.SxException">Thrown if the obj is not an edge or an entseg.</exception>
        /// <example>
        ///  The following example dimensions an arc using the APLDIMLEN command.
        ///  <code>
        ///  SxEntSeg tmp;
        ///  SxEdge tmp1,tmp2;
        ///  tmp1 = SxEdge.get(31);
        ///  tmp2 = SxEdge.get(178234);
        ///  tmp = SxEntSeg.createAplDimArcleng(tmp1,new SxPos(90, 60, 0),new SxPos(90, 60, 0),new SxPos(90, 60, 0),"0.05", "0.05",false,false);
        /// </code>
        /// </example>
        public static SxEntSeg createAplDimArcleng(object obj, SxPos pnt1, SxPos pnt2, SxPos pnt3, string tol1, string tol2, bool arcdisp, bool type)
        {
            try
            {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer) throw SxException.createException(33);

                string[] str = new string[20];
                SxCom com = SxSys.getSxCom();
                int i = 0;
                // pos only holds the middle point of the picked object. The three caller points
                // pnt1, pnt2 and pnt3 are sent separately after the pick.
                SxPos pos = new SxPos();

                string p_tol1 = null;
                string p_tol2 = null;

                p_tol1 = tol1;
                p_tol2 = tol2;

                if (p_tol1 == null) p_tol1 = "";
                if (p_tol2 == null) p_tol2 = "";

                if (type)
                    str[i] = ";DIMAPL;OSE";
                else
                    str[i] = ";DIMAPL;OSF";

                // BTW replaces ALL from the single-point overload. It is used with the three @POS
                // lines below, which give the start, the end and the value side.
                if (arcdisp)
                    str[i++] += ";BTW;OPT;DSP";
                else
                    str[i++] += ";BTW;OPT;NON";

                if (p_tol1.Length != 0 && p_tol2.Length != 0)
                    str[i++] = string.Format(CultureInfo.InvariantCulture, " .TOL  /{0}//{1} /", p_tol1.Replace(@"/", @"//").Replace("±", "*"), p_tol2.Replace(@"/", @"//").Replace("±", "*"));
                else
                    str[i++] = string.Format(CultureInfo.InvariantCulture, " .TOL  /{0}{1} /", p_tol1.Replace(@"/", @"//").Replace("±", "*"), p_tol2.Replace(@"/", @"//").Replace("±", "*"));

                str[i++] = "@ENT";
                switch (obj.ToString())
                {
                    case "sxnet.SxEdge":
                        SxEdge edge = obj as SxEdge;
                        // This overload also accepts SEGTYPE_ROT edges in addition to
                        // SEGTYPE_CONE; any other edge throws exception 18.
                        if (edge.edge_type != SxGeom.TYPE_CIRCLE3D && edge.edge_type != SxGeom.TYPE_ARC3D)
                        {
                            throw SxException.createException(18);
                        }
                        try
                        {
                            pos = edge.getMiddlePoint();
                            str[i++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} P {4:F8} {5:F8} {6:F8} IDEND", edge.id, edge.prmno, edge.edgeno, edge.csgsol, pos.x, pos.y, pos.z);
                        }
                        catch (Exception)
                        {
                            str[i++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} IDEND", edge.id, edge.prmno, edge.edgeno, edge.csgsol);
                        }
                        break;

                    case "sxnet.SxEntSeg":
                        SxEntSeg surf = obj as SxEntSeg;
                        // This overload accepts Type 6 as well as Type 5; any other type throws
                        // exception 18.
                        if (surf.Type != 6 && surf.Type != 5)
                        {
                            throw SxException.createException(18);
                        }
                        try
                        {
                            pos = surf.getMiddlePoint();
                            str[i++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} P {1:F8} {2:F8} {3:F8} IDEND", surf.id, pos.x, pos.y, pos.z);
                        }
                        catch (Exception)
                        {
                            str[i++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} IDEND", surf.id);
                        }
                        break;

                    default:
                        throw SxException.createException(3);

                }

                // The three points are sent in the fixed order pnt1, pnt2, pnt3. A null point
                // throws NullReferenceException, which is reported as exception 3.
                str[i++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT  X {0:F8} Y {1:F8} Z {2:F8} ,", pnt1.x, pnt1.y, pnt1.z);
                str[i++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT  X {0:F8} Y {1:F8} Z {2:F8} ,", pnt2.x, pnt2.y, pnt2.z);
                str[i++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT  X {0:F8} Y {1:F8} Z {2:F8} ,", pnt3.x, pnt3.y, pnt3.z);
                str[i++] = ";@JVEND";

                com.exec(str, true);
                return (SxEntSeg)com.getEnt();
            }
            catch (SxException e)
            {
                SxException.writeLog(e);
                throw e;
            }
            catch (NullReferenceException)
            {
                throw SxException.createException(3);
            }
            catch (Exception e1)
            {
                SxException.writeLog(e1);
                throw e1;
            }
        }

        /// <summary>
        /// APLDIMPNT command is used to dimension a point.
        /// It is mainly used to dimension the center points of circles or arcs.
        /// </summary>
        /// <param name="pnt">The point to be dimensioned.</param>
        /// <param name="pos">The point to arrange dimension value.</param>
        /// <param name="tol1">The strings that indicates the upper tolerance.</param>
        /// <param name="tol2">The strings that indicates the lower tolerance.</param>
        /// <example>
        ///  The following example dimensions the central point of a circle using the APLDIMPNT command.
        ///  <code>
        ///  SxEdge tmp1;
        ///  SxEntSeg tmp;
        ///  tmp1 = SxEdge.get(31);
        ///  tmp = SxEntSeg.createAplDimPoint(tmp1.clone().getCenter(), new SxPos(60, 60, 0), "0.05", "0.05");
        ///  </code>
        /// </example>
        public static SxEntSeg createAplDimPoint(SxPos pnt, SxPos pos, string tol1, string tol2)
        {
            try
            {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer) throw SxException.createException(33);

                // This delegates with setangle=false, so the command uses the PNT/OPT header and
                // has no .ANG line. The viewer check is repeated in the overload.
                return createAplDimPoint(pnt, pos, tol1, tol2, false, 0);
            }
            catch (SxException e)
            {
                SxException.writeLog(e);
                throw e;
            }
            catch (NullReferenceException)
            {
                throw SxException.createException(3);
            }
            catch (Exception e1)
            {
                SxException.writeLog(e1);
                throw e1;
            }
        }

        /// <summary>
        /// APLDIMPNT command is used to dimension a point.
        /// The method is overloaded since the angle of dimension line can be set.
        /// </summary>
        /// <param name="pnt">The point to be dimensioned.</param>
        /// <param name="pos">The point to arrange dimension value.</param>
        /// <param name="tol1">The strings that indicates the upper tolerance.</param>
        /// <param name="tol2">The strings that indicates the lower tolerance.</param>
        /// <param name="setangle">Indicates whether the angle of dimension line is fixed.</param>
        /// <param name="angle">The angle of dimension line.
        /// The angle is measured from the horizontal line clockwise.</param>
        /// <example>
        ///  The following example dimensions the central point of a circle using the APLDIMPNT command.
        ///  <code>
        ///  SxEdge tmp1;
        ///  SxEntSeg tmp;
        ///  tmp1 = SxEdge.get(31);
        ///  tmp = SxEntSeg.createAplDimPoint(tmp1.clone().getCenter(),new SxPos(60, 60, 0),"0.05", "0.05",true,45);
        ///  </code>
        /// </example>
        public static SxEntSeg createAplDimPoint(SxPos pnt, SxPos pos, string tol1, string tol2, bool setangle, double angle)
        {
            try
            {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer) throw SxException.createException(33);

                string[] str = new string[20];
                SxCom com = SxSys.getSxCom();
                int i = 0;

                // With a fixed angle, .ANG is written right after the header and therefore before
                // .TOL. This differs from the edge methods, where .ANG follows .TOL.
                if (setangle)
                {
                    str[i++] = ";DIMAPL;PNT;FIX";
                    str[i++] = string.Format(CultureInfo.InvariantCulture, ".ANG {0:F8}", angle);
                }
                else
                    str[i++] = ";DIMAPL;PNT;OPT";

                // This method has no null guard, so a null tolerance throws NullReferenceException
                // and is reported as exception 3. The escaping is the same: "/" becomes "//" and
                // "±" becomes "*".
                if (tol1.Length != 0 && tol2.Length != 0)
                    str[i++] = string.Format(CultureInfo.InvariantCulture, " .TOL  /{0}//{1} /", tol1.Replace(@"/", @"//").Replace("±", "*"), tol2.Replace(@"/", @"//").Replace("±", "*"));
                else
                    str[i++] = string.Format(CultureInfo.InvariantCulture, " .TOL  /{0}{1} /", tol1.Replace(@"/", @"//").Replace("±", "*"), tol2.Replace(@"/", @"//").Replace("±", "*"));

                // Two points are sent, the dimensioned point first and then the placement point;
                // no entity is picked.
                str[i++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT  X {0:F8} Y {1:F8} Z {2:F8},", pnt.x, pnt.y, pnt.z);
                str[i++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT  X {0:F8} Y {1:F8} Z {2:F8},", pos.x, pos.y, pos.z);
                str[i++] = ";@JVEND";

                com.exec(str, true);
                return (SxEntSeg)com.getEnt();
            }
            catch (SxException e)
            {
                SxException.writeLog(e);
                throw e;
            }
            catch (NullReferenceException)
            {
                throw SxException.createException(3);
            }
            catch (Exception e1)
            {
                SxException.writeLog(e1);
                throw e1;
            }
        }


        /// <summary>
        /// APLMARKSB command is used to create a machining symbol.
        /// </summary>
        public static SxEntSeg createSurfmark(SxPos pnt, string[] cinf, int jktype, int shtype)
        {
            try
            {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer) throw SxException.createException(33);
                // Only the first five entries of cinf are copied. A cinf with fewer than five
                // entries throws IndexOutOfRangeException, which is logged and rethrown, and a
                // null cinf is reported as exception 3.
                SxOptSurfmark opt = new SxOptSurfmark();
                for (int i = 0; i < 5; i++)
                {
                    opt.cinf[i] = cinf[i];
                }
                opt.jktype = jktype;
                opt.shtype = shtype;

                // The call delegates with null for the second and third arguments, so only the
                // point and the option object carry data.
                return createSurfmark(pnt, null, null, opt);
            }
            catch (SxException e)
            {
                SxException.writeLog(e);
                throw e;
            }
            catch (NullReferenceException)
            {
                throw SxException.createException(3);
            }
            catch (Exception e1)
            {
                SxException.writeLog(e1);
                throw e1;
            }
        }
    }
}
