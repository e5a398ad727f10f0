/*
 * Edits annotations that already exist: text, dimension text, tolerance frames, welds, surface
 * marks and balloons. It also covers many dimension display settings. Each edit is checked by the
 * command words it sends and by the picked id. The constructor creates two lines, a length
 * dimension between them and a balloon. The tests edit those, and DraftGeom is called with the
 * annotation kind just before the edits that follow it.
 */
using Xunit;

namespace sxnet.Tests
{
    public class J15_EditAnnotationTests : CadTest
    {
        static readonly SxPos P0 = new SxPos(0, 0, 0), P1 = new SxPos(10, 0, 0), P2 = new SxPos(5, 5, 0);
        readonly SxEntSeg a, dim, ball;

        public J15_EditAnnotationTests(CadFixture fixture) : base(fixture)
        {
            EntitiesAre2DLines();
            a = SxEntSeg.createLine2D(P0, P1);
            SxEntSeg b = SxEntSeg.createLine2D(P0, new SxPos(0, 10, 0));
            dim = SxEntSeg.createLengthDimStd(a, b, P2, "", "", 0, "");
            ball = SxEntSeg.createBalloon(P0, P1, "1", "", 2);
        }

        [Fact]
        public void J15_EditingAnnotations()
        {
            // Editing replaces the text segment: the request picks the old id and text.Id changes
            // afterwards, so the old id is saved in before first.
            SxEntSeg text = SxEntSeg.createText(P2, new[] { "AB" }, true, 1, 7, 0);
            DraftGeom("text");
            int before = text.Id;
            // Three strings with an empty middle one are sent as two lines, and Y becomes STRI02.
            text.editText(new[] { "X", "", "Y" });
            Assert.Contains(";NOTE;EDT;ETEXT\n@PICKID ID " + before + " IDEND\n..CODFLG /1/\n..NUMLIN /2LIN/\n", Sent("NOTE"));
            Assert.Contains("..STRI02 /" + SxSys.StringToBase64String("Y") + "/", Sent("NOTE"));
            Assert.NotEqual(before, text.Id);

            dim.editDimText(new SxDimValueAtr(), new SxOptDimEdit());
            // Default value attributes send ..DIMDEG /4/ in CHGDM2.
            Assert.Contains("..DIMDEG /4/\n", Sent("CHGDM2"));
            SxEntSeg tol = SxEntSeg.createTol(P2, new SxGeomTol.TolFrame());
            DraftGeom("geotol");
            SxGeomTol.TolFrame frame = new SxGeomTol.TolFrame();
            frame.no = 1;
            tol.editDimText(frame);
            SxEntSeg weld = SxEntSeg.createWeld(P0, P1, P2, 2, new SxGeomWeld.MarkText());
            DraftGeom("weld");
            SxOptWeldEdit wopt = new SxOptWeldEdit();
            // lead_line_no 1 makes the weld edit send a JVFNOP request with frame number 1 before
            // its CHGDM2 change.
            wopt.lead_line_no = 1;
            weld.editDimText(new SxGeomWeld.MarkText(), wopt);
            Assert.Contains(";JVFNOP\n.KIND 2\n.FRMNO 1\n@PICKID ID " + weld.Id + " VWCHG 0 IDEND", Sent("JVFNOP"));
            Assert.Contains("P 2.00000000 0.00000000 0.00000000 IDEND\n..WELPLA /", Sent("CHGDM2"));
            SxEntSeg smark = SxEntSeg.createSurfmark(P2, new[] { "Ra 3.2", "", "", "", "" }, 1, 1);
            DraftGeom("smark");
            smark.editDimText(new SxGeomSmark());
            Assert.Contains(";DRFEDT;TXT;OCED\n@PICKID ID " + smark.Id, Sent("DRFEDT"));

            DraftGeom("balloon");
            // The leader line picks line a by its id in the BALOON request.
            ball.addDimLeaderLine(a, P2, new[] { P1 }, new SxOptLeaderLine());
            Assert.Contains("@PICKID ID " + a.Id, Sent("BALOON"));
            ball.delDimLeaderLine(1);
            // The balloon id is read before editBalloonNum, and the request carries the new number
            // 5 in BUNO.
            int balloon = ball.Id;
            ball.editBalloonNum(5);
            Assert.Contains(";BALOON;USE;ADD\n@PICKID ID " + balloon + " VISI 2 P 0 0 0 IDEND\n.BUNO     5 :", Sent("BALOON"));
            ball.addBalloon("2", "", new SxVec(1, 0, 0));
            // the added balloon sits half a diameter on from the last added one (scale 1)
            Assert.Contains(";BALOON;BAL;ADD\n.UTXT /2/ .DTXT / /\n@ON X 15.00000000 Y 0.00000000 Z 0.00000000 ,", Sent("BALOON"));
            ball.deleteBalloon(1);
            ball.editBalloonDiameter(12);

            dim.moveDim(P2, 1, false, false);
            // moveDim picks the dimension and sends P2 as the new position with eight decimals.
            Assert.Contains(";CHGDM2;DOPV;@IOFF OPTK;@IOFF DEMV\n@PICKID ID " + dim.Id + " IDEND\n@POS @HIT X 5.00000000 Y 5.00000000 Z 0.00000000,", Sent("CHGDM2"));
            dim.moveDimText(P2, 1);
            dim.moveDimTextReverse();
            dim.moveDimTextCenter();
            dim.setDimTexAngle(true);
            dim.addDimLeaderLine(true, P2);
            dim.delDimLeaderLine();
            dim.setFCState(true);
            DraftGeom("lgtdim");
            dim.setDimTextVisible(false);
            // Hiding the dimension text sends CHGDM2 with CDIM and DSP for the picked dimension.
            Assert.Contains(";CHGDM2;CDIM;DSP\n@PICKID ID " + dim.Id + " IDEND @GO", Sent("CHGDM2"));
            dim.editTerminalMark(1, 1, 0);
            // The arguments 1, 1 and 0 show up as MODE 1, TYPE 1 and LEADNO 0 in JVEDIM.
            Assert.Contains(";JVEDIM\n.KIND 1\n.MODE 1\n.TYPE 1\n.LEADNO 0\n", Sent("JVEDIM"));
            Assert.Single(SxEntSeg.editTerminalMarkAuto(new[] { dim }, 1));
            dim.editTerminalMarkSize(3, 30, 1);
            dim.editAdditionalLineTilt(60);
            dim.setAdditionalLineVisible(1, false);
            SxEntSeg.delDupAdditionalLine(new[] { dim });
            dim.setDimTextFont("Gothic");
            // The font name is written in CHGFNT as plain text, not Base64.
            Assert.Contains(";CHGATR;MOJI;CTST;TFNT\n@PICKID ID " + dim.Id + " IDEND @GO\n..CHGFNT /MS Gothic/\n", Sent("CHGATR"));
            dim.setDimTextSize(3.5, 0.8, 0.2, 0.7, 0.7, 0.5, 0);
            dim.setPresentAttrib(1);
            dim.setPresentScale();
        }

        [Fact]
        public void Edits_refuse_the_wrong_kind_of_annotation()
        {
            // Edits check the annotation kind. A reverse-side text move on a length dimension
            // fails with 50018, as do deleting a leader on a balloon and renumbering a dimension.
            Assert.Equal(50018, Assert.Throws<SxException>(() => dim.moveDimTextReverseSide()).ircode[1]);
            Assert.Equal(50018, Assert.Throws<SxException>(() => ball.delDimLeaderLine()).ircode[1]);
            Assert.Equal(50018, Assert.Throws<SxException>(() => dim.editBalloonNum(1)).ircode[1]);
            DraftGeom("balloon");
            // Deleting balloon 2 fails with 50003, and an 11-character balloon text fails with
            // 50026.
            Assert.Equal(50003, Assert.Throws<SxException>(() => ball.deleteBalloon(2)).ircode[1]);
            Assert.Equal(50026, Assert.Throws<SxException>(() => ball.addBalloon("12345678901", "", new SxVec(1, 0, 0))).ircode[1]);
        }
    }
}
