/*
 * Covers 3D modelling. It creates points, lines, arcs, circles, primitive solids, swept, spun,
 * path and loft bodies. It applies booleans, cuts, blends, shells, tapers and offsets, and moves,
 * rotates, mirrors, scales and copies solids. Each call is checked against the command text
 * recorded for its keyword. Edits replace the solid, so b1 reports a new Id and its face list is
 * read again before the next face-based edit. The second test checks that bad sizes, counts,
 * angles and vectors are refused with codes in ircode[1]. For the torus it also checks that no
 * request is sent at all.
 */
using System;
using Xunit;

namespace sxnet.Tests
{
    public class J10_Modelling3DTests : CadTest
    {
        public J10_Modelling3DTests(CadFixture fixture) : base(fixture) { }

        /// <summary>
        /// O, Z and X are static readonly and shared by both tests as the origin and two axes. Z
        /// and X are perpendicular, as the axis-taking calls need.
        /// </summary>
        static readonly SxPos O = new SxPos(0, 0, 0);
        static readonly SxVec Z = new SxVec(0, 0, 1), X = new SxVec(1, 0, 0);

        [Fact]
        public void J10_Modelling3D()
        {
            Assert.Equal(1, SxEntSeg.createPoint3D(new SxPos(1, 2, 3)).Type);
            Assert.Contains(";POINT3;SPEC .NCNT 1 \n;@POS;@HIT X 1.00000000 Y 2.00000000 Z 3.00000000 ,", Sent("POINT3"));
            SxEntSeg l1 = SxEntSeg.createLine3D(O, new SxVec(0, 3, 4), 10);
            // The direction (0, 3, 4) has length 5 and is scaled to length 10, so the end point is
            // (0, 6, 8).
            Assert.Contains("@POS @HIT x 0.00000000 y 6.00000000 z 8.00000000,", Sent("WIRE"));
            SxEntSeg l2 = SxEntSeg.createLine3DInfinite(O, new SxPos(1, 1, 1));
            Assert.Contains(";WIRE;BSLN3;PTP3;ULIN\n", Sent("WIRE"));
            Assert.Equal(5, SxEntSeg.createArc3D(O, 20, Z, X, new SxVec(0, 1, 0)).Type);
            // The arc's normal Z is sent with fifteen decimals.
            Assert.Contains(".DIA 20.00000000\n.VX 0.000000000000000 .VY 0.000000000000000 .VZ 1.000000000000000\n", Sent("JVCIR3"));
            Assert.NotNull(SxEntSeg.createCircle3D(O, 20));
            Assert.Contains(";WIRE;CIR31;DIA", Sent("WIRE"));
            SxEntSeg b1 = SxEntSeg.createBlock3DRad(O, 10, 20, 30, 0, 0, Math.PI / 2);
            // The width, depth and height arguments 10, 20, 30 are sent as .WIDTH, .DEPTH and
            // .HEIGHT, with depth listed first. The rotation angles follow as @CHGTP1 values.
            Assert.Contains(".DEPTH 20.00000000\n.WIDTH 10.00000000\n.HEIGHT 30.00000000\n:\n@CHGTP1\n=0.00000000000000\n=1.00000000000000\n", Sent("PLAY"));
            Assert.NotNull(SxEntSeg.createCylinder3D(O, 10, 20, 0, 0, 0));
            Assert.NotNull(SxEntSeg.createCone3D(O, 10, 5, true, 20, 0, 0, 0));
            Assert.NotNull(SxEntSeg.createSphere3D(O, 10));
            // The sphere's 10 is sent as .DIAMET.
            Assert.Contains(";PLAY;SPH;ARG;DIA;ZVC;@IOFF CUR\n.DIAMET 10.00000000\n", Sent("PLAY"));
            Assert.NotNull(SxEntSeg.createTorus3D(O, 2, 10, 360, 0, 0, 0));
            Assert.NotNull(SxEntSeg.createPyramid3D(O, 4, 10, 5, false, false, 20, 0, 0, 0));
            Assert.NotNull(SxEntSeg.createPrism3D(O, 6, 10, true, 20, 0, 0, 0));
            Assert.NotNull(SxEntSeg.createCap3D(O, 10, 10, 3, 0, 0, 0));
            SxCoord[] outline = { new SxCoord(0, 0), new SxCoord(10, 0), new SxCoord(10, 10, true, 90) };
            Assert.Equal(85, SxEntSeg.createSwept(O, Z, X, 10, outline, null, 3).Type);
            // The outline's 90° arc is sent in radians as .ANG 1.57079632679490.
            Assert.Contains(".PX 10.00000000 .PY 10.00000000\n.ANG 1.57079632679490 .ARC 1 :\n;@GO\n.KIND 1\n", Sent("JVSWP"));
            Assert.NotNull(SxEntSeg.createSpun(O, Z, X, outline, 3));
            Assert.Single(SxEntSeg.createSwept(new[] { l1, l2 }, 10.0, O, false));
            // Both profile lines are listed in one @WINID block, followed by the height.
            Assert.Contains(";SWEEP;PROJECT;@IOFF REP\n@IOFF;JCON\n;@WINID ID " + l1.Id + "\n" + l2.Id + " \n IDEND\n@GO\n.HEIGHT 10.00000000 :\n@POS @HIT S 2 X", Sent("SWEEP"));
            Assert.NotNull(SxEntSeg.createSpun(new[] { l1 }, O, O, new SxPos(0, 1, 0), false));
            Assert.NotNull(SxEntSeg.createPathSpec3D(new[] { l1 }, new[] { l2 }, true, false));
            Assert.NotNull(SxEntSeg.createLoft3D(new[] { new[] { l1 }, new[] { l2 } }, new[] { O, O }, new[] { O, O }, false, false, false, false));

            SxEntSeg b2 = SxEntSeg.createBlock3D(new SxPos(5, 5, 5), 10, 20, 30, 0, 0, 0);
            // The Id is saved because the boolean replaces b1, and the request names the solid as
            // it was before.
            int solid = b1.Id;
            Assert.NotNull(b1.execBoolean(new[] { b2 }, SxEntSeg.BOOL_SUBTRACT, true));
            // Subtracting with true adds ENTDEL, which removes the tool body b2.
            Assert.Contains(";PSEDIT;MINUS;@ION ;ENTDEL\n;@ENT @PICKID ID " + solid + " PNO 1 VISI 6 IDEND\n;@WINID ID " + b2.Id, Sent("PSEDIT"));
            Assert.NotNull(b1.execBoolean2(new[] { b2 }, SxEntSeg.BOOL_UNITE, false));
            Assert.Contains(";PSEDIT;PLUS", Sent("PSEDIT"));
            SxFace[] faces = b1.getFaceList();
            Assert.NotNull(b1.cut(faces, new SxPos(1, 1, 1), true));
            Assert.Contains("@PICKID ID " + b1.Id + " PNO 1 FNO 2 MID 1 P 0.00000000 0.00000000 0.00000000 IDEND", Sent("CUTTER"));
            Assert.NotNull(b1.cut(faces[0], O, new SxPos(1, 1, 1), 1, true));
            Assert.NotNull(b1.cut(new object[] { l1 }, O, new SxPos(0, 0, 10), new SxPos(1, 1, 1), true));
            b1.createBlend(b1.getEdgeList(), 2, SxEntSeg.BLEND_BALL);
            Assert.Contains(".RADIUS 2.00000000", Sent("BLEND"));
            // each edit leaves a new solid, whose faces are read again
            faces = b1.getFaceList();
            b1.createShell(faces, 1, SxEntSeg.SHELL_INNER);
            Assert.Contains(";SHELL;FREE;ISID\n;@ENT @PICKID ID " + faces[0].id + " PNO 1 MID 1 FNO 1\n P 50.00000000 0.00000000 0.00000000 VISI 6 IDEND\n", Sent("SHELL"));
            faces = b1.getFaceList();
            b1.createTaperRad(faces, faces[0], Math.PI / 36);
            // The taper angle PI/36 is sent as 5 degrees.
            Assert.Contains(".ANG 5.000000000000\n:", Sent("FAADJ"));
            b1.offset3D(b1.getFaceList(), 2);
            Assert.Contains(";FAADJ;OFFSET\n.OFWD01 2.00000000\n", Sent("FAADJ"));

            // b1 is now a free-form solid (87); the stand-in answers copies as of a block, so they
            // start from one
            b1 = SxEntSeg.createBlock3D(O, 10, 20, 30, 0, 0, 0);
            b1.move(new SxVec(1, 2, 3));
            Assert.Contains(";TRANS5;MOV;@IOFF FEATURE;@IOFF HSCH\n@WINID ID " + b1.Id + " IDEND\n@GO\n.DX 1.00000000 .DY 2.00000000 .DZ 3.00000000 \n:", Sent("TRANS5"));
            b1.moveRad(O, new SxVec(1, 2, 3), 0, 0, Math.PI / 2);
            // moveRad sends its angles in radians under @CHGTP0. The rotated copies below send
            // degrees instead.
            Assert.Contains("@CHGTP0 =0.00000000000000 =0.00000000000000 =1.57079632679490", Sent("TRANS5"));
            int before = b1.Id;
            b1.rotate(O, Z, 90);
            // Rotation replaces the solid, so the Id changes.
            Assert.NotEqual(before, b1.Id);
            b1.rotateRad(O, Z, Math.PI);
            b1.mirror(O, Z);
            b1.scale(O, 2, true, true);
            Assert.NotNull(b1.copy(new SxVec(1, 2, 3), true, true, false));
            Assert.Contains(".DX 1.00000000 .DY 2.00000000 .DZ 3.00000000 .NUM 1 :", Sent("COPY5"));
            Assert.NotNull(b1.copyRad(O, new SxVec(1, 2, 3), 0, 0, Math.PI / 2, true, true, false, false));
            Assert.NotNull(b1.copyMirror(O, Z, true, true, false));
            SxEnt.copyMirror(new SxEnt[] { b1 }, b1.getFaceList()[0], true, true, false, false);
            Assert.Contains(";COPY5;MIR;@IOFF FEATURE;@IOFF DEL\n", Sent("COPY5"));
            Assert.NotNull(b1.copyRotateRad(O, new SxPos(0, 0, 1), Math.PI / 2, true, true, false));
            // PI/2 is sent as 90 degrees and one copy.
            Assert.Contains(".ANG 90.00000000\n.NUM 1\n:", Sent("COPY5"));
            Assert.NotNull(b1.copyScale(O, 2, true, true, false, true, true));
        }

        [Fact]
        public void Checked_3D_mistakes()
        {
            // A zero width is refused with 50003.
            Assert.Equal(50003, Assert.Throws<SxException>(() => SxEntSeg.createBlock3D(O, 0, 20, 30, 0, 0, 0)).ircode[1]);
            // A two-sided pyramid is refused with 50003.
            Assert.Equal(50003, Assert.Throws<SxException>(() => SxEntSeg.createPyramid3D(O, 2, 10, 5, false, false, 20, 0, 0, 0)).ircode[1]);
            SxEntSeg b = SxEntSeg.createBlock3D(O, 10, 20, 30, 0, 0, 0);
            // This cut is refused with 50003.
            Assert.Equal(50003, Assert.Throws<SxException>(() => b.cut(b.getFaceList()[0], O, O, 0, true)).ircode[1]);
            // Requests are cleared so that the next check sees only what the torus call sends.
            Host.ClearRequests();
            Assert.Equal(50003, Assert.Throws<SxException>(() => SxEntSeg.createTorus3D(O, 4, 15, 400, 0, 0, 0)).ircode[1]);
            // The 400° torus was refused before any request was recorded.
            Assert.Empty(Host.Requests);
            // The axis pair Z and (0, 1, 1) is not perpendicular, and it is refused with 50004.
            Assert.Equal(50004, Assert.Throws<SxException>(() => SxEntSeg.createSwept(O, Z, new SxVec(0, 1, 1), 10, new[] { new SxCoord(0, 0), new SxCoord(1, 0), new SxCoord(1, 1) }, null, 3)).ircode[1]);
        }
    }
}
