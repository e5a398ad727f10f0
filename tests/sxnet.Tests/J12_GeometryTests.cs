/*
 * Runs the geometry, face, edge, mass and collision queries of entity segments against a scripted
 * host. Each query is checked two ways: by the command text it sends and by the values read back
 * from the host's reply. Every test first creates its own line or block, because each query puts
 * that entity's id into its command. The first test sets a reply with Host.SetReply just before
 * the batched geometry call that must read it. It calls Host.ClearReplies once those list queries
 * are done.
 */
using System.Globalization;
using System.Threading;
using Xunit;

namespace sxnet.Tests
{
    public class J12_GeometryTests : CadTest
    {
        public J12_GeometryTests(CadFixture fixture) : base(fixture) { }

        [Fact]
        public void J12_GeometryAndMeasurement()
        {
            SxEntSeg line = SxEntSeg.createLine3D(new SxPos(0, 0, 0), new SxPos(100, 0, 0));
            SxEntSeg block = SxEntSeg.createBlock3D(new SxPos(0, 0, 0), 10, 20, 30, 0, 0, 0);
            // getGeom sends JVGEOM with the entity id and primitive number 1; the cast to a 3D
            // line matches the line's reply.
            SxGeomLine3D g = (SxGeomLine3D)line.getGeom();
            Assert.Contains(";JVGEOM\n.ENTID " + line.Id + " .PRMNO 1 :", Sent("JVGEOM"));
            // The ends 0 and 100 give length 100, and a unit direction along X gives vec.x of 1.
            Assert.Equal(new[] { 100.0, 1.0 }, new[] { g.leng, g.vec.x });
            // A whole block has no single geometry, so getGeom yields null rather than throwing.
            Assert.Null(block.getGeom());
            Host.SetReply("JVGEO2", "<sx_inf_geom_line3d type=\"65\" x=\"0\" y=\"0\" z=\"0\" vx=\"1\" vy=\"0\" vz=\"0\" leng=\"100\" id=\"@EACHID@\" csgsol=\"0\" prmno=\"1\" edgeno=\"0\"/>");
            // The block comes first and the line second; results keep their input positions, so
            // index 0 (the block) is null and index 1 holds the line.
            SxGeom[] geoms = SxEntSeg.getGeomList(new[] { block, line });
            Assert.Contains(";JVGEO2\n.ENTID " + line.Id + " .PRMNO 1 :\n@GO;", Sent("JVGEO2"));
            Assert.Null(geoms[0]);
            Assert.IsType<SxGeomLine3D>(geoms[1]);
            Host.ClearReplies();
            // End points come from JVUENT kind 5 for the whole line, with edge number 0.
            SxPos[] ends = line.getEndPoints();
            Assert.Contains(";JVUENT .KIND 5 .ENTID " + line.Id + " .PRMNO 1 .DSPID 0 .EDGENO 0", Sent("JVUENT"));
            Assert.Equal(100.0, ends[1].x);
            // The midpoint of 0..100 has x = 50.
            Assert.Equal(50.0, line.getMiddlePoint().x);
            // The point is projected onto the line, and its coordinates go out with eight decimals
            // in a JVVEC request.
            Assert.Equal(5.0, line.getOnPoint(new SxPos(5, 5, 0), true).x);
            Assert.Contains(";JVVEC .KIND 0 .ENTID " + line.Id + " .PRMNO 1\n.PX 5.00000000 .PY 5.00000000 .PZ 0.00000000 :", Sent("JVVEC"));
            Assert.Equal(1.0, line.eval(new SxPos(5, 0, 0)).x);
            SxInfHole hole = block.getInfHoleList()[0];
            Assert.Equal(new object[] { "M6", 6.0, 7 }, new object[] { hole.name, hole.param_list[0].value, hole.face_list[0].faceno });

            // getFaceList sends JVFACS with the block id; later face calls name the same block id
            // with primitive 1 and the face number.
            SxFace[] faces = block.getFaceList();
            Assert.Contains(";JVFACS\n.ENTID " + block.Id + "\n:", Sent("JVFACS"));
            SxFace face = faces[0];
            // The first face is a plane whose normal points along +Z.
            Assert.Equal(1.0, ((SxGeomPlane)face.getGeom()).cs.zvec.z);
            Assert.Contains(".ENTID " + block.Id + " .PRMNO 1 .FACENO 1 .CSGSOL 1 :", Sent("JVGEOM"));
            Assert.NotNull(face.eval(new SxPos(1, 1, 0)));
            Assert.Equal(5.0, face.getOnPoint(new SxPos(1, 1, 5), true).x);
            Assert.Equal(50.0, face.getCenterPoint().x);
            Assert.Equal(3, face.getColor());
            Assert.Equal(new[] { 3 }, SxFace.getColorList(new[] { face }));
            // setColor sends FCLCHG with the new colour and a pick naming the block id, primitive
            // 1 and face 1.
            face.setColor(4);
            Assert.Contains(";FCLCHG 4\n@ENT @PICKID ID " + block.Id + " MID 1 PNO 1 FNO 1 IDEND", Sent("FCLCHG"));
            Assert.Equal(2, face.getEdgeList().Length);
            Assert.Equal(block.Id, face.getEntSeg().Id);
            // Face mass goes through JVUENT kind 7 with display id 1 and the face number.
            SxInfMass fm = face.getMass();
            Assert.Contains(";JVUENT .KIND 7 .ENTID " + block.Id + " .PRMNO 1 .DSPID 1 .FACENO 1 :", Sent("JVUENT"));
            Assert.Equal(2200.0, fm.area);
            Host.SetReply("JVGEO2", "<sx_inf_geom_plane type=\"305\" x=\"0\" y=\"0\" z=\"0\" zx=\"0\" zy=\"0\" zz=\"1\" xx=\"1\" xy=\"0\" xz=\"0\" yx=\"0\" yy=\"1\" yz=\"0\" id=\"@EACHID@\" csgsol=\"1\" prmno=\"1\" faceno=\"1\"/>");
            // With a plane reply scripted, the first face of the list gets a plane and the second
            // position stays null.
            Assert.IsType<SxGeomPlane>(SxFace.getGeomList(faces)[0]);
            Assert.Null(SxFace.getGeomList(faces)[1]);

            SxEdge edge = block.getEdgeList()[0];
            Assert.IsType<SxGeomLine3D>(edge.getGeom());
            Assert.Equal(2, edge.getEndPoints().Length);
            Assert.Equal(50.0, edge.getMiddlePoint().x);
            Assert.NotNull(edge.getOnPoint(new SxPos(1, 1, 0), true));
            Assert.NotNull(edge.eval(new SxPos(1, 0, 0)));
            Assert.Equal(2, edge.getFaceList().Length);
            // a null entry is not sent, so the counts that come back belong to the entries after it
            SxFace[][] facesByEdge = SxEdge.getFaceList(new[] { null, edge });
            Assert.Null(facesByEdge[0]);
            Assert.Equal(2, facesByEdge[1].Length);
            // Face-to-edge lookup treats a null input the same way, leaving a null slot.
            SxEdge[][] edgesByFace = SxFace.getEdgeList(new[] { null, face });
            Assert.Null(edgesByFace[0]);
            Assert.Equal(2, edgesByFace[1].Length);
            Assert.Equal(block.Id, edge.getEntSeg().Id);

            // Default mass options ask for area, centre and moments in one VOL3D request.
            SxInfMass mass = block.getMass(new SxOptMass());
            Assert.Contains(";VOL3D;VOL0;@ION AREA;@ION CENT;@ION MOME\n", Sent("VOL3D"));
            // A volume of 6000 equals 10 × 20 × 30, the block's size.
            Assert.Equal(new[] { 6000.0, 47.1, 15.0 }, new[] { mass.volume, mass.weight, mass.pos.z });
            // the three moments come in the order global, centre of gravity, principal
            Assert.Equal(new[] { 1.0, 5.0, 9.0 }, new[] { mass.inf_global_moment.i_xx, mass.inf_gravity_moment.i_yy, mass.inf_main_moment.i_zz });
            Assert.Equal(1.0, mass.inf_main_moment.cs.yvec.y);
            Assert.Single(SxEnt.getMassList(new SxOptMass(), new SxEnt[] { block }));

            Assert.Equal(91, block.checkCollision(0.1, false)[0].Id);
            // The 0.1 tolerance is written with seven decimals, and SRDCHK is sent for the
            // single-entity check.
            Assert.Contains(";DCLASH;CLRCHK;SRDCHK\n;@IOFF QUICHK\n.CLRTOL 0.1000000\n", Sent("DCLASH"));
            Assert.True(block.checkCollision2(0.1, false));
            // The list form sends ALLCHK in place of SRDCHK.
            SxInfCollision col = SxEnt.checkCollisions2(new SxEnt[] { block, line }, 0.1, false, true)[0];
            Assert.Contains(";DCLASH;CLRCHK;ALLCHK\n", Sent("DCLASH"));
            // Each collision record names both segments and the segment where they collide; face2
            // is null when no face is reported for the second side.
            Assert.Equal(new[] { 3, 2, 91 }, new[] { col.seg1.Id, col.seg2.Id, col.collision_seg.Id });
            Assert.Equal(1, col.face1.faceno);
            Assert.Null(col.face2);
            Assert.Equal(5.0, col.pos1.x);
        }

        [Fact]
        public void Numbers_keep_the_decimal_point_under_a_comma_culture()
        {
            SxEntSeg line = SxEntSeg.createLine3D(new SxPos(0, 0, 0), new SxPos(100, 0, 0));
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try {
                Host.SetReply("JVVEC", "<sx_pos x=\"5.5\" y=\"0\" z=\"0\"/>");
                Assert.Equal(5.5, line.getOnPoint(new SxPos(5.5, 5, 0), true).x);
                Assert.Contains("\n.PX 5.50000000 .PY 5.00000000 .PZ 0.00000000 :", Sent("JVVEC"));
            } finally {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void Checked_measurement_mistakes()
        {
            SxEntSeg block = SxEntSeg.createBlock3D(new SxPos(0, 0, 0), 10, 20, 30, 0, 0, 0);
            // Colour 32 is rejected with code 50003 at index 1 of ircode.
            Assert.Equal(50003, Assert.Throws<SxException>(() => block.getFaceList()[0].setColor(32)).ircode[1]);
            // With empty JVEINF and JVCEN2 replies, checkCollision2 reports false instead of
            // failing.
            Host.SetReply("JVEINF", "");
            Host.SetReply("JVCEN2", "");
            Assert.False(block.checkCollision2(0.1, false));
        }
    }
}
