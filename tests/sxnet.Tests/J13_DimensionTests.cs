/*
 * Exercises the dimension builders for segments: length, angle, diameter, radius, chamfer and
 * applied dimensions, and markup dimensions that only work inside the viewer. Each builder is
 * checked by the segment type or non-null value it returns and by fragments of the command it
 * sends, such as DIMLIN, DIMANG or DIMARC with their option words. The constructor creates two
 * lines meeting at the origin and an arc, then clears the recorded requests so that assertions
 * only see commands from the test body. The 2D and 3D variants take geometry objects, points or an
 * arc array instead of picked entities, and send JVCLNS, JVCANS or JVCADS.
 */
using System;
using Xunit;

namespace sxnet.Tests
{
    public class J13_DimensionTests : CadTest
    {
        /// <summary>
        /// P0 and P1 are the ends of line a, and P2 serves both as the arc centre and as the
        /// placement point of most dimensions.
        /// </summary>
        static readonly SxPos P0 = new SxPos(0, 0, 0), P1 = new SxPos(10, 0, 0), P2 = new SxPos(5, 5, 0);
        readonly SxEntSeg a, b, arc;

        public J13_DimensionTests(CadFixture fixture) : base(fixture)
        {
            EntitiesAre2DLines();
            a = SxEntSeg.createLine2D(P0, P1);
            b = SxEntSeg.createLine2D(P0, new SxPos(0, 10, 0));
            arc = SxEntSeg.createArc2D(P2, 8, 0, 90);
            // Without this clear, the three create commands above would stay among the recorded
            // requests.
            Host.ClearRequests();
        }

        [Fact]
        public void J13_Dimensions()
        {
            // The tolerance strings +0.1 and -0.1 go into the .TOL line, and the first entity is
            // picked by its id.
            Assert.Equal(SxEntSeg.SEGTYPE_DLIN, SxEntSeg.createLengthDimStd(a, b, P2, "+0.1", "-0.1", 0, "").Type);
            Assert.Contains(";GXDMY;DIMLIN;STA;OPT;AUTD;NMK\n;@IOFF OPTS\n;@IOFF OPTK\n.TOL  /+0.1//-0.1 /\n@ENT\n@PICKID ID " + a.Id + " P 50.00000000", Sent("DIMLIN"));
            Assert.NotNull(SxEntSeg.createLengthDimStd(P0, P1, P2, "", "", 0, ""));
            // The 2D form takes two points, a placement point and a direction; the 3D form also
            // takes a plane, and the geometry forms send JVCLNS.
            Assert.NotNull(SxEntSeg.createLengthDimStd2D(P0, P1, P2, new SxVec(1, 0, 0)));
            Assert.NotNull(SxEntSeg.createLengthDimStd3D(P0, P1, P2, new SxVec(1, 0, 0), new SxGeomPlane()));
            Assert.Contains(";JVCLNS", Sent("JVCLNS"));
            Assert.NotNull(SxEntSeg.createLengthDimCent(arc, P0, P2, "", "", 0, ""));
            // With two points and one reference line, each of the serial, parallel, base,
            // progressive and Die forms returns exactly one dimension.
            Assert.Single(SxEntSeg.createLengthDimSeri(new[] { P0, P1 }, a, P2, "", "", 0, ""));
            Assert.Single(SxEntSeg.createLengthDimParl(new[] { P0, P1 }, a, P2, "", "", 0, ""));
            Assert.Single(SxEntSeg.createLengthDimBase(new[] { P0, P1 }, a, P2, "", "", "B", 0, ""));
            Assert.Single(SxEntSeg.createLengthDimProg(new[] { P0, P1 }, a, P2, "", "", 0, ""));
            Assert.Single(SxEntSeg.createLengthDimDie(new[] { P0, P1 }, a, P2, "", "", 0, ""));

            // With empty tolerance strings, the angle dimension sends the option word NOR.
            Assert.Equal(SxEntSeg.SEGTYPE_DANG, SxEntSeg.createAngleDim(a, b, P2, "", "").Type);
            Assert.Contains(";DIMANG;STA;OPT;NOR", Sent("DIMANG"));
            // This overload takes its angle choice from angletype instead of from strings.
            SxOptAngleDim angle = new SxOptAngleDim();
            angle.angletype = SxOptAngleDim.ANG_ACUTE;
            Assert.NotNull(SxEntSeg.createAngleDim(a, b, P2, angle));
            SxGeomLine2D g1 = new SxGeomLine2D(), g2 = new SxGeomLine2D();
            // Two lines of length 10 along X and Y form a right angle; they feed the 2D angle
            // form, and their 3D copies feed the 3D form.
            g1.vec = new SxVec(1, 0, 0); g1.leng = 10; g2.vec = new SxVec(0, 1, 0); g2.leng = 10;
            Assert.NotNull(SxEntSeg.createAngleDim2D(P2, g1, g2));
            Assert.Contains(";JVCANS", Sent("JVCANS"));
            SxGeomLine3D h1 = new SxGeomLine3D(), h2 = new SxGeomLine3D();
            h1.vec = new SxVec(1, 0, 0); h1.leng = 10; h2.vec = new SxVec(0, 1, 0); h2.leng = 10;
            Assert.NotNull(SxEntSeg.createAngleDim3D(P2, h1, h2, new SxGeomPlane()));

            SxOptDiameterDim d = new SxOptDiameterDim();
            Assert.Equal(SxEntSeg.SEGTYPE_DARC, SxEntSeg.createDiameterDimStd(arc, P2, d).Type);
            // The diameter command turns off the OPTS, OPKA and OPTK options and leaves the .TOL
            // and .KOSU fields blank before picking the arc.
            Assert.Contains(";DIMARC;DIA;BOT;NMK\n;@IOFF OPTS\n;@IOFF OPKA\n;@IOFF OPTK\n.TOL  / /\n.KOSU / /\n:\n@ENT\n@PICKID ID " + arc.Id, Sent("DIMARC"));
            // This six-number arc array is shared by the 2D and 3D diameter and radius forms
            // below.
            double[] arcinf = { 5, 5, 0, 4, 0, 360 };
            Assert.NotNull(SxEntSeg.createDiameterDimStd2D(P2, arcinf));
            Assert.NotNull(SxEntSeg.createDiameterDimStd3D(P2, arcinf, new SxGeomPlane()));
            Assert.Contains(";JVCADS", Sent("JVCADS"));
            Assert.NotNull(SxEntSeg.createDiameterDimOside(arc, P2, d));
            Assert.NotNull(SxEntSeg.createDiameterDimLead(arc, P2, d));
            Assert.NotNull(SxEntSeg.createDiameterDimNoDim(arc, P2, d));
            Assert.NotNull(SxEntSeg.createDiameterDimBet2pt(P0, P1, P2, d));
            Assert.NotNull(SxEntSeg.createDiameterDimCent(arc, P0, P2, d));
            // Terminal marks set on the shared options object make the radius lead form add QRMK
            // to its DIMARC request.
            d.mark1 = SxEnumTerminalMark.OpenMark;
            d.mark2 = SxEnumTerminalMark.Senka_2;
            Assert.NotNull(SxEntSeg.createRadiusDimLead(arc, P2, d));
            Assert.Contains(";QRMK", Sent("DIMARC"));
            Assert.NotNull(SxEntSeg.createRadiusDimBolt(arc, P2, d));
            Assert.Contains("QRMK", Sent("DIMARC"));
            // The same options object is reused, so the marks set above also apply here; only the
            // last bolt call passes fresh options.
            Assert.NotNull(SxEntSeg.createRadiusDimStd(arc, P2, d));
            Assert.NotNull(SxEntSeg.createRadiusDimStd2D(P2, arcinf));
            Assert.NotNull(SxEntSeg.createRadiusDimStd3D(P2, arcinf, new SxGeomPlane()));
            Assert.NotNull(SxEntSeg.createRadiusDimLead(arc, P2, d));
            Assert.NotNull(SxEntSeg.createRadiusDimNoDim(arc, P2, d));
            Assert.NotNull(SxEntSeg.createRadiusDimMini1(arc, P2, d));
            // Mini2 takes plain strings and numbers instead of an options object, and sends the
            // SMS and VDSP words.
            Assert.NotNull(SxEntSeg.createRadiusDimMini2(arc, P2, "", "", "", 0, 0, ""));
            Assert.Contains(";DIMARC;RAD;SMS;VDSP;NMK", Sent("DIMARC"));
            Assert.NotNull(SxEntSeg.createRadiusDimCent(arc, P0, P2, "", "", 0, 0, ""));
            Assert.NotNull(SxEntSeg.createRadiusDimBolt(arc, P2, new SxOptDiameterDim()));

            // A chamfer dimension returns SEGTYPE_DCHA and sends DIMARW with VDSP.
            Assert.Equal(SxEntSeg.SEGTYPE_DCHA, SxEntSeg.createChamferDim(a, P2, "", "", "", true).Type);
            Assert.Contains(";DIMARW;VDSP;@IOFF OPTS", Sent("DIMARW"));
            Assert.NotNull(SxEntSeg.createChamferDim2D(P2, g1));
            Assert.NotNull(SxEntSeg.createChamferDim3D(P2, h1, new SxGeomPlane()));
            Assert.NotNull(SxEntSeg.createAplDimSide(a, P2, 10, 5, "", "", 0, ""));
            // The arc-length form of the applied dimension sends ALL, OPT and DSP under DIMAPL.
            Assert.NotNull(SxEntSeg.createAplDimArcleng(arc, P2, "", "", true, true));
            Assert.Contains(";ALL;OPT;DSP\n", Sent("DIMAPL"));
            Assert.NotNull(SxEntSeg.createAplDimPoint(P1, P2, "", ""));
            // A face of a unit block makes createEntityDim3D return one dimension through an FDIM
            // request with the FACE and RAD words.
            SxFace face = SxEntSeg.createBlock3D(P0, 1, 1, 1, 0, 0, 0).getFaceList()[0];
            Assert.Single(SxEntSeg.createEntityDim3D(face, true));
            Assert.Contains(";FDIM;FACE;RAD", Sent("FDIM"));
        }

        [Fact]
        public void Markup_dimensions_only_in_the_viewer()
        {
            // Outside the viewer, markup creation fails with code 50034.
            Assert.Equal(50034, Assert.Throws<SxException>(() => SxEntSeg.createMkupLengthDim(a, b, P2)).ircode[1]);
            SxOptAngleDim obtuse = new SxOptAngleDim();
            obtuse.angletype = SxOptAngleDim.ANG_OBTUSE;
            // ANG_OBTUSE on the option object sends the ACU word.
            SxEntSeg.createAngleDim(a, b, P2, obtuse);
            Assert.Contains(";DIMANG;STA;OPT;ACU\n", Sent("DIMANG"));
            // Inside InViewer, markup dimensions succeed while an ordinary length dimension fails
            // with 50033.
            InViewer(() => {
                Assert.NotNull(SxEntSeg.createMkupLengthDim(a, b, P2));
                Assert.NotNull(SxEntSeg.createMkupAngleDim(a, b, P2, true));
                Assert.Contains(";DIMANG;STA;OPT;ACU\n", Sent("DIMANG"));
                // false is the acute option, ANG_ACUTE's word
                Assert.NotNull(SxEntSeg.createMkupAngleDim(a, b, P2, false));
                Assert.Contains(";DIMANG;STA;OPT;OBT\n", Sent("DIMANG"));
                Assert.NotNull(SxEntSeg.createMkupDiameterDim(arc, P2));
                Assert.NotNull(SxEntSeg.createMkupRadiusDim(arc, P2));
                Assert.Equal(50033, Assert.Throws<SxException>(() => SxEntSeg.createLengthDimStd(a, b, P2, "", "", 0, "")).ircode[1]);
            });
        }

        [Fact]
        public void Dimension_options_are_checked()
        {
            SxOptDiameterDim d = new SxOptDiameterDim();
            d.mark1 = SxEnumTerminalMark.Nin_Kuti;
            d.opt_word = "";
            // The Nin_Kuti mark with an empty option word fails with 50026.
            Assert.Equal(50026, Assert.Throws<SxException>(() => SxEntSeg.createRadiusDimStd(arc, P2, d)).ircode[1]);
            // An arc-length dimension on the straight line a fails with 50018.
            Assert.Equal(50018, Assert.Throws<SxException>(() => SxEntSeg.createAplDimArcleng(a, P2, "", "", true, true)).ircode[1]);
        }
    }
}
