/*
 * Covers 2D drawing on entity segments. It creates points, lines, arcs, circles, ellipses,
 * splines, centre lines, fillets, chamfers, trims, offsets and hatches, then moves, rotates,
 * mirrors, scales and copies a line. Each call is checked against the command text recorded for
 * its keyword. Several edits replace an entity, and the same SxEntSeg then reports a new Id.
 * Captured Ids are therefore compared before and after. The second test checks the refusal codes
 * for bad arguments, for an operation a line does not support, and for a system state set through
 * the JVGSIF reply.
 */
using System;
using Xunit;

namespace sxnet.Tests
{
    public class J09_Drawing2DTests : CadTest
    {
        public J09_Drawing2DTests(CadFixture fixture) : base(fixture)
        {
            // xUnit builds a new instance for each test, so EntitiesAre2DLines runs before both
            // tests of this class.
            EntitiesAre2DLines();
        }

        [Fact]
        public void J9_Drawing2D()
        {
            Assert.Equal(1, SxEntSeg.createPoint2D(new SxPos(1, 2, 9)).Type);
            // The z of 9 is dropped, so the 2D point is sent with Z 0.0.
            Assert.Contains(";POINT;SPEC .NCNT 1 \n;@POS;@HIT X 1.00000000 Y 2.00000000 Z 0.0 ,", Sent("POINT"));
            SxEntSeg a = SxEntSeg.createLine2D(new SxPos(0, 0, 0), new SxPos(10, 0, 0));
            SxEntSeg b = SxEntSeg.createLine2DRad(new SxPos(0, 0, 0), Math.PI / 2, 5);
            // The end point comes from the angle and length: (5·cos 90°, 5·sin 90°) = (0, 5).
            Assert.Contains("@POS @HIT X 0.00000000 Y 5.00000000 Z 0.0,", Sent("BSLINE"));
            Assert.Equal(new[] { 2, 2 }, new[] { a.Type, b.Type });
            Assert.NotEqual(a.Id, b.Id);
            Assert.NotNull(SxEntSeg.createLine2DInfiniteRad(new SxPos(0, 0, 0), Math.PI / 4));
            // An infinite line is sent as two points 10 apart: 10·cos 45° = 7.07106781 for both x
            // and y.
            Assert.Contains(";BSLINE;PTP;ULIN;@IOFF CAJ\n@POS @HIT X 0.00000000 Y 0.00000000 Z 0.0,\n@POS @HIT X 7.07106781 Y 7.07106781 Z 0.0,", Sent("BSLINE"));
            Assert.Equal(5, SxEntSeg.createArc2D(new SxPos(0, 0, 0), 20, 0, 90).Type);
            Assert.Contains(";APLLIN;ARC;CRT;DIA .DIA 20.00000000 .IDIA 0.0000 :", Sent("APLLIN"));
            Assert.NotNull(SxEntSeg.createArc2DRad(new SxPos(0, 0, 0), new SxPos(10, 0, 0), Math.PI));
            Assert.Equal(6, SxEntSeg.createCircle2D(new SxPos(5, 5, 0), 8).Type);
            // The circle's 8 is sent as a radius.
            Assert.Contains(";GXDMY;CIR1;CRT;DIA .RAD 8 :\n@POS @HIT X 5.00000000 Y 5.00000000 Z 0.0,", Sent("CIR1"));
            Assert.NotNull(SxEntSeg.createEllipse2DRad(new SxPos(5, 5, 0), 8, 4, Math.PI / 6));
            // The ellipse angle is given in radians and sent in degrees: PI/6 becomes .ANG 30.
            Assert.Contains(";GXDMY;APLLIN;ELP;DIA .LEN1 8 .LEN2 4 :\n;@POS;@HIT X 5.00000000 Y 5.00000000 Z 0.0,\n.ANG 30.00000000 :", Sent("APLLIN"));
            Assert.Single(SxEntSeg.createSpline2D(new[] { new SxPos(0, 0, 0), new SxPos(1, 1, 0), new SxPos(2, 0, 0) }, SxEntSeg.SPLINE_KIND_NORMAL, false, false, 0, 0));
            Assert.Contains(";SPLINE;CRT;RLX\n;@POS @HIT X 0.00000000", Sent("SPLINE"));
            Assert.NotNull(SxEntSeg.createCenterLine2D(new[] { a, b }, 2));
            // Both source lines are listed in one @WINID block, a before b.
            Assert.Contains(";APLLIN;CLN;OFS1;LEN\n.WDH 2.00000000\n;@WINID ID " + a.Id + "\n" + b.Id + " \n IDEND", Sent("APLLIN"));
            // The WIRE reply is changed so that the next 3D line comes back with type 6 and
            // dimension 1. circle3d therefore serves as the circle for the centre line.
            Host.SetReply("WIRE", "<sx_ent kind=\"0\" type=\"6\" id=\"@ID@\" prmno=\"1\" dim=\"1\"/>");
            SxEntSeg circle3d = SxEntSeg.createLine3D(new SxPos(0, 0, 0), new SxPos(1, 0, 0));
            Assert.NotNull(SxEntSeg.createCentLine(new object[] { circle3d, a }, 2, 15, true));
            // The type-6 entity is picked with VISI 6.
            Assert.Contains(";WIRE;CELN;OFS1\n;LEN\n.WDH 2.00000000\n.ROT 15.00000000\n;@ENT @PICKID ID " + circle3d.Id + " VISI 6 IDEND\n;", Sent("WIRE"));

            SxEntSeg[] round = SxEntSeg.createRound2D(a, new SxPos(5, 0, 0), b, new SxPos(0, 5, 0), 2, 1, true);
            Assert.Contains(";GXDMY;ROUND;DOUBLE;TRIM2;NONDEL .RAD 2 :\n@PICKID ID " + a.Id + " P 5.00000000 0.00000000 0.00000000 IDEND", Sent("ROUND"));
            // The fillet returns the new arc (type 5) followed by the two trimmed lines (type 2).
            Assert.Equal(new[] { 5, 2, 2 }, new[] { round[0].Type, round[1].Type, round[2].Type });
            Assert.Equal(3, SxEntSeg.createChamfer2D(a, new SxPos(5, 0, 0), b, new SxPos(0, 5, 0), 2, 45, 3, false).Length);
            Assert.Contains(";CHAMFR;NONTRM .LEN 2 .ANG 45", Sent("CHAMFR"));
            // Trimming returns a new entity rather than the one passed in.
            Assert.NotEqual(a.Id, SxEntSeg.trim2D(new[] { a }, b, new SxPos(5, 0, 0))[0].Id);
            Assert.Contains(";GXDMY;RETUCH;ENDS;LUMP\n@PICKID ID " + a.Id + " P 5.00000000 0.00000000 0.0 IDEND\n@GO\n@ENT\n@PICKID ID " + b.Id, Sent("RETUCH"));
            Assert.Single(a.offset2D(new SxPos(0, 5, 0), true, true, false));
            Assert.Contains(";GXDMY;OFFSET;LUMP;OSID;ABSVL;@ION ATR;@IOFF LAY;@IOFF DEL", Sent("OFFSET"));
            Assert.Equal(3, SxEntSeg.removeOverlap(new[] { a, b }, true).Length);
            SxEntSeg hatch = SxEntSeg.createHatch2D(new SxPos(1, 1, 0), 1, 45, 2, 0);
            Assert.Contains(";HATCH;CRT;SNG;PT1;@ION SCL\n.ANG  45 .WDH  2  .PCH 0\n@POS @HIT X 1.00000000", Sent("HATCH"));
            // free on a hatch returns two entities.
            Assert.Equal(2, hatch.free().Length);
            Assert.Contains(";HATCH;HLIN\n;@ENT\n@PICKID ID " + hatch.Id + " VISI 6 IDEND", Sent("HATCH"));

            // The Id is saved because move2D replaces the entity, and the request names the old
            // Id.
            int before = a.Id;
            a.move2D(new SxVec(3, 4, 0));
            Assert.Contains(";TRANS3;MOV;@IOFF CON\n@WINID ID " + before + " IDEND\n@GO\n.DX 3.00000000 .DY 4.00000000 :", Sent("TRANS3"));
            Assert.NotEqual(before, a.Id);
            a.rotate2DRad(new SxPos(0, 0, 0), Math.PI / 6);
            // The rotation is sent in degrees with twelve decimals: PI/6 gives 30.
            Assert.Contains(".ANG 30.000000000000 :", Sent("TRANS3"));
            a.mirror2D(new SxPos(0, 0, 0), new SxPos(0, 1, 0));
            Assert.Contains(";TRANS3;MIR\n@WINID ID", Sent("TRANS3"));
            a.scale2D(new SxPos(0, 0, 0), 2, true, true);
            Assert.Contains(";TRANS3;SCL;@ION SCH;@ION MCH", Sent("TRANS3"));
            Assert.NotNull(a.copy2D(new SxVec(1, 1, 0), true, false, false));
            Assert.Contains(".DX 1.00000000 .DY 1.00000000 .NUM 1 :", Sent("COPY3"));
            Assert.NotNull(a.copy2DRotateRad(new SxPos(0, 0, 0), Math.PI / 2, true, true, false));
            Assert.Contains(";COPY3;ROT;@IOFF CON;@IOFF DEL\n;@ION ATR;@ION LAY;@IOFF GRM\n", Sent("COPY3"));
            // The rotated copy sends PI/2 as 90 degrees and one copy.
            Assert.Contains(".ANG 90.000000000000\n.NUM 1\n:", Sent("COPY3"));
            Assert.NotNull(a.copy2DMirror(new SxPos(0, 0, 0), new SxPos(0, 1, 0), true, true, false));
            Assert.NotNull(a.copy2DScale(new SxPos(0, 0, 0), 2, true, true, false, true, true));
            Assert.Contains(".SCL 2.00000000 :", Sent("COPY3"));
        }

        [Fact]
        public void Checked_2D_mistakes()
        {
            SxEntSeg a = SxEntSeg.createLine2D(new SxPos(0, 0, 0), new SxPos(10, 0, 0));
            // A 180° chamfer angle is refused with 50003.
            Assert.Equal(50003, Assert.Throws<SxException>(() => SxEntSeg.createChamfer2D(a, new SxPos(), a, new SxPos(), 2, 180, 0, false)).ircode[1]);
            // Fillet option 5 is refused with 50003.
            Assert.Equal(50003, Assert.Throws<SxException>(() => SxEntSeg.createRound2D(a, new SxPos(), a, new SxPos(), 2, 5, false)).ircode[1]);
            // A centre line from a single entity is refused with 50003.
            Assert.Equal(50003, Assert.Throws<SxException>(() => SxEntSeg.createCentLine(new object[] { a }, 2, 0, false)).ircode[1]);
            // free is refused on a plain line with 50018. The hatch above accepted it.
            Assert.Equal(50018, Assert.Throws<SxException>(() => a.free()).ircode[1]);
            // The system information reply is replaced by this one.
            Host.SetReply("JVGSIF", "<sx_inf_sys version=\"800\" level=\"1\" path=\"/opt/cad\" layer=\"1\" model=\"1\" pdno=\"1\" cross=\"0\" grid=\"10.0\" navi=\"0\" color=\"1\" style=\"1\" width=\"3\" scale=\"1.0\" dim=\"1\" sys3d=\"1\" plane_lock=\"0\" is_viewer=\"0\" mod_flg=\"0\"></sx_inf_sys>");
            // With that reply in place, creating a 2D circle is refused with 50010.
            Assert.Equal(50010, Assert.Throws<SxException>(() => SxEntSeg.createCircle2D(new SxPos(), 5)).ircode[1]);
        }
    }
}
