/*
 * Covers creating annotations: texts, notes, balloons, arrows, cut lines, surface marks, delta
 * marks, welds and geometric tolerances. The markup versions only succeed inside the viewer. Each
 * call is checked by its returned segment type or non-null value and by pieces of the command
 * text. Text content is compared against SxSys.StringToBase64String output or fixed encoded
 * strings. Input checks sit in a test of their own and expect particular error codes.
 */
using System;
using Xunit;

namespace sxnet.Tests
{
    public class J14_AnnotationTests : CadTest
    {
        static readonly SxPos P0 = new SxPos(0, 0, 0), P1 = new SxPos(10, 0, 0), P2 = new SxPos(5, 5, 0);
        readonly SxEntSeg a;

        public J14_AnnotationTests(CadFixture fixture) : base(fixture)
        {
            EntitiesAre2DLines();
            // Line a is the entity that the cut line, finish mark, surface mark and tolerance
            // calls attach to.
            a = SxEntSeg.createLine2D(P0, P1);
        }

        [Fact]
        public void J14_Annotations()
        {
            // Two strings give ..NUMLIN /2LIN/, and each string gets its own numbered ..STRI
            // field.
            Assert.Equal(SxEntSeg.SEGTYPE_TEXT, SxEntSeg.createText(P2, new[] { "AB", "C/D" }, true, 1, SxEntSeg.TEXT_BASE_LB, 0).Type);
            // text lines travel Base64-encoded (UTF-16LE)
            Assert.Contains(";NOTE;PCHR\n;HOR\n;LB;TBL1\n.ANG 0.00000000\n@POS @HIT X 5.00000000 Y 5.00000000 Z 0.00000000,\n..CODFLG /1/\n..NUMLIN /2LIN/\n", Sent("NOTE"));
            Assert.Contains("..STRI01 /QQBCAA==/\n..STRI02 /QwAvAEQA/\n", Sent("NOTE"));
            Assert.NotNull(SxEntSeg.createText(P0, P1, new[] { "AB" }, true, 1, 1, new double[] { 1, 1, 1, 1 }, 0));
            // A font name sets ..FNTTYP to 1 and adds a JVFONT request carrying the encoded name;
            // the bold and italic flags come out as FNTBLD 1 and FNTITL 0.
            Assert.NotNull(SxEntSeg.createText(P2, new[] { "AB" }, true, 1, SxEntSeg.TEXT_BASE_LB, 0, "Gothic", true, false));
            Assert.Contains("..FNTTYP /1/\n..FNTNAM /MS Gothic/\n..FNTITL /0/\n..FNTBLD /1/\n", Sent("NOTE"));
            Assert.Contains(";JVFONT\n/" + SxSys.StringToBase64String("Gothic") + "/\n", Sent("JVFONT"));
            // createNote returns a label segment, and its flags appear as TATEFL 0 and SITAFL 1.
            Assert.Equal(SxEntSeg.SEGTYPE_LBL, SxEntSeg.createNote(P0, P1, P2, new[] { "NOTE" }, 0, false, true, 2).Type);
            Assert.Contains("..STRI01 /" + SxSys.StringToBase64String("NOTE") + "/\n..TATEFL /0/\n..SITAFL /1/\n", Sent("LABEL"));
            Assert.Equal(SxEntSeg.SEGTYPE_BALL, SxEntSeg.createBalloon(P0, P1, "1", "", 2).Type);
            Assert.Contains(";BALOON;CRT;OPT;BAR;@IOFF PBAL", Sent("BALOON"));
            Assert.NotNull(SxEntSeg.createArrow(new[] { P0, P1, P2 }));
            Assert.Contains(";SMBAPL;ARR;CRT", Sent("SMBAPL"));
            Assert.NotNull(SxEntSeg.createArrowView(P0, P1, "A"));
            Assert.NotNull(SxEntSeg.createCutLine(new object[] { a }, P0, P1, "A", true));
            Assert.NotNull(SxEntSeg.createFinishMark(a, P2, 1));
            // A surface mark takes five text slots; the unused ones are empty strings.
            Assert.Equal(SxEntSeg.SEGTYPE_SMRK, SxEntSeg.createSurfmark(P2, new[] { "Ra 3.2", "", "", "", "" }, 1, 1).Type);
            Assert.Contains(";SMARK;ONLIN", Sent("SMARK"));
            // Both option classes feed the entity-based surface mark overload, and these calls
            // send NSMARK with DETA.
            SxOptSurfmark s1 = new SxOptSurfmark();
            s1.cinf = new[] { "Ra 3.2", "", "", "", "" };
            Assert.NotNull(SxEntSeg.createSurfmark(a, P0, P2, s1));
            SxOptSurfmark2 s2 = new SxOptSurfmark2();
            s2.cinf = new[] { "Ra 3.2", "", "", "", "" };
            Assert.NotNull(SxEntSeg.createSurfmark(a, P0, P2, s2));
            Assert.Contains(";NSMARK;DETA", Sent("NSMARK"));
            Assert.NotNull(SxEntSeg.createDelta(P2, "A", 30));
            // The delta text and the angle 30 appear as the DTXT and DANG fields.
            Assert.Contains(";SMBAPL;DLT;CRT\n.DTXT  /A/\n.DANG  30.00000000\n:\n", Sent("SMBAPL"));
            Assert.Equal(SxEntSeg.SEGTYPE_WELD, SxEntSeg.createWeld(P0, P1, P2, 2, new SxGeomWeld.MarkText()).Type);
            // The weld's P0 and P1 each appear as an @POS line, in that order, after the WELBAK
            // and TAMAJI fields.
            Assert.Contains("..WELBAK /1/\n..TAMAJI /2/\n@POS @HIT X 0.00000000 Y 0.00000000 Z 0.00000000,\n@POS @HIT X 10.00000000", Sent("WELD"));
            Assert.Equal(SxEntSeg.SEGTYPE_GTOL, SxEntSeg.createTol(a, new[] { P0, P2 }, new SxGeomTol.TolFrame()).Type);
            Assert.Contains(";GEOTOL;OGEO;STA", Sent("GEOTOL"));
            Assert.NotNull(SxEntSeg.createTol(P2, new SxGeomTol.TolFrame()));
            Assert.NotNull(SxEntSeg.createTolFrom(a, new[] { P0, P2 }, "A"));
            Assert.NotNull(SxEntSeg.createTolFrom(new[] { P0, P2 }, "A"));
            Assert.NotNull(SxEntSeg.createTolDatum(a, new[] { P0, P2 }, "A"));
        }

        [Fact]
        public void Annotation_input_is_checked()
        {
            // A size of 0 and an empty line list both fail with 50003, and an 81-character line
            // fails with 50026.
            Assert.Equal(50003, Assert.Throws<SxException>(() => SxEntSeg.createText(P2, new[] { "A" }, true, 0, 1, 0)).ircode[1]);
            Assert.Equal(50003, Assert.Throws<SxException>(() => SxEntSeg.createText(P2, new string[0], true, 1, 1, 0)).ircode[1]);
            Assert.Equal(50026, Assert.Throws<SxException>(() => SxEntSeg.createText(P2, new[] { new string('x', 81) }, true, 1, 1, 0)).ircode[1]);
            // With an empty JVFONT reply, the unknown font name fails with 50003.
            Host.SetReply("JVFONT", "<sx_str></sx_str>");
            Assert.Equal(50003, Assert.Throws<SxException>(() => SxEntSeg.createText(P2, new[] { "A" }, true, 1, 1, 0, "NoSuchFont", false, false)).ircode[1]);
            // Markup arrows fail with 50034 outside the viewer and succeed inside InViewer.
            Assert.Equal(50034, Assert.Throws<SxException>(() => SxEntSeg.createMkupArrow(new[] { P0, P1 })).ircode[1]);
        }

        [Fact]
        public void Markup_annotations_in_the_viewer()
        {
            InViewer(() => {
                Assert.NotNull(SxEntSeg.createMkupNote(P0, P1, P2, new[] { "NOTE" }, false, true));
                Assert.NotNull(SxEntSeg.createMkupArrow(new[] { P0, P1 }));
            });
        }
    }
}
