/*
 * Covers view sheets of the active model: creating and listing them, making standard and local
 * views, renaming, commenting, moving, rotating, scaling, converting coordinates, listing
 * contents, and closing and deleting. Each call is checked against the command text recorded for
 * its keyword. The list from getVSList is used by position: entry 0 is the sheet (vsno 1), entry 1
 * a view (3) and entry 2 a local view (4). The second test relies on that order to show which
 * operation each kind refuses, and with which code.
 */
using Xunit;

namespace sxnet.Tests
{
    public class J06_ViewSheetTests : CadTest
    {
        public J06_ViewSheetTests(CadFixture fixture) : base(fixture) { }

        [Fact]
        public void J6_ViewSheets()
        {
            SxModel m = SxModel.getActive();
            // Creating a sheet takes two commands: KCREAT creates it, then VWNCNG renames it from
            // !XY to the requested name.
            SxVS sheet = m.createVS("SHEET1");
            Assert.Contains(";KCREAT;CRT;@GO\n", Sent("KCREAT"));
            Assert.Contains(";VWNCNG 1 2 /!XY/ /SHEET1/", Sent("VWNCNG"));
            Assert.Equal(1, sheet.vsno);
            Assert.Equal(SxVS.TYPE_GLOBAL_VIEW, m.getGlobalVS().Type);
            Assert.Contains(";JVGNVW .SXDIM 2 .MODEL 1 .NAME /        /:", Sent("JVGNVW"));
            SxVS[] list = m.getVSList();
            // The positions in this list decide the roles of view and local below.
            Assert.Equal(new[] { 1, 3, 4 }, new[] { list[0].vsno, list[1].vsno, list[2].vsno });
            SxVS view = list[1], local = list[2];
            Assert.Equal(1, m.getVS("!XY").vsno);
            Assert.Equal(1, m.createVSView(SxVS.VIEW_FRONT, 1).vsno);
            Assert.Contains(";XSOPW2 1 2 /!XY/", Sent("XSOPW2"));
            // The angle is given in radians and sent in degrees: PI/2 becomes .LCLANG 90. The
            // scale 2.0 is sent as /2/.
            Assert.Equal(1, m.createVSLocalViewRad("L2", new SxPos(5, 5, 0), System.Math.PI / 2, 2.0).vsno);
            Assert.Contains(".LCLNAM /L2/ .LCLANG 90 .LCLSCL /2/ :\n;@POS @HIT X 5.00000000 Y 5.00000000 Z 0.0,", Sent("VWLOCL"));
            // With an empty reply to the name lookup, the next two createVSView calls return null
            // even though their commands are still sent.
            Host.SetReply("JVGNVW", "");
            Assert.Null(m.createVSView(SxVS.VIEW_FRONT, new SxPos(10, 20, 0)));
            // The position overload sends SETFRE followed by @POS. VIEW_FRONT is sent as VW03.
            Assert.Contains(";VWBASE;SETFRE\n;VW03\n;@POS;@HIT X 10.00000000 Y 20.00000000 Z 0.0,", Sent("VWBASE"));
            Assert.Null(m.createVSView(SxVS.VIEW_RIGHT, 12.5));
            // The distance overload sends SETDEF with .VWFRXY 12.5 instead of a position.
            // VIEW_RIGHT is sent as VW04.
            Assert.Contains(";VWBASE;SETDEF;A05 .VWFRXY 12.5\n;VW04\n", Sent("VWBASE"));
            // Restores the default replies, so the later queries get answers again.
            Host.ClearReplies();

            SxInfVS inf = view.getInf();
            Assert.Contains(";JVGWVI .MODEL 1 .VS 3 .WF 0 :", Sent("JVGWVI"));
            // The angle is rounded to nine decimals because it is a computed floating value.
            Assert.Equal(new object[] { "!XY", SxVS.VIEW_FRONT, 30.0, 2.0 }, new object[] { inf.name, inf.view_type, System.Math.Round(inf.angle, 9), inf.scale });
            Assert.Equal(1.0, inf.local.yvec.z);
            Assert.Equal("!YZ", SxVS.getViewName(SxVS.VIEW_RIGHT));
            sheet.setName("S2");
            Assert.Contains(";VWNCNG 1 2 /!XY/ /S2/", Sent("VWNCNG"));
            view.setComment("c/d");
            // A slash inside a slash-delimited value is doubled, so c/d becomes /c//d/.
            Assert.Contains(";KICNTL;CMT\n.COMMENT /c//d/\n", Sent("KICNTL"));
            view.move(new SxPos(12, 15, 0));
            // The move is sent as a displacement, .TRANSX 2 .TRANSY -5, rather than as the target
            // 12, 15. The view is picked by its ID 7.
            Assert.Contains(";VWTRNS @ENT @PICKID ID 7 IDEND\n.TRANSX 2.00000000 .TRANSY -5.00000000 : ", Sent("VWTRNS"));
            local.rotate(30, true);
            // The local view is picked by ID 8.
            Assert.Contains("@ENT @PICKID ID 8 IDEND\n.LANGLE 30.000000 :", Sent("VWLOCL"));
            view.setScale(2.0, true);
            Assert.Contains(".SCL 2.00000000 :", Sent("VWSCAL"));
            view.setOrigin(new SxPos(1, 2, 0), true);
            Assert.Contains(";VWORGN;ELM\n@HIT S 1 X 1.00000000 Y 2.00000000 Z 0.0,", Sent("VWORGN"));
            local.setCoord(new SxPos(1, 2, 0), new SxVec(0, 0, 1), new SxVec(1, 0, 0));
            Assert.Contains(";JVSMT", Sent("JVSMT"));
            SxPos p = view.convPos(true, new SxPos(1, 2, 3));
            // With the view's 30° angle and scale 2, the point (1, 2) rotates to (-0.133975,
            // 2.232051) and doubles to (-0.267949, 4.464102). Shifted by 10, 20, it gives the
            // asserted 9.732051 and 24.464102.
            Assert.Equal(new[] { 9.732051, 24.464102 }, new[] { System.Math.Round(p.x, 6), System.Math.Round(p.y, 6) });
            SxPos back = view.convPos(false, p);
            // Converting the result back recovers the original y of 2 to nine decimals.
            Assert.Equal(2.0, System.Math.Round(back.y, 9));
            Assert.NotNull(view.convExtent(new SxBox(new SxPos(0, 0, 0), new SxPos(1, 1, 0))));
            Assert.Equal(51, view.getSegList(0, 10, true, false)[0].Id);
            // The segment query names the view by .VWNO 3.
            Assert.Contains(";JVUVW .KIND 1 .SXDIM 2 .MODEL 1 .VWNO 3", Sent("JVUVW"));
            Assert.Equal(2, view.getEntList(new SxPos(0, 0, 0), new SxPos(10, 10, 0), false, true).Length);
            Assert.Equal(54, view.getGrpList()[0].Id);
            Assert.Equal(54, view.getGrp("G1").Id);
            Assert.Equal(52, view.getRPartList()[0].Id);
            Assert.Equal(53, view.getReferList(true)[0].Id);
            Assert.Equal(200.0, view.getExtent().max.x);
            Assert.Equal(1, view.getWindow().pdno);
            Assert.Equal(1, view.getModel().model_id);
            Assert.Equal(1, view.setActive(true).pdno);
            Assert.Equal(1, SxVS.getActive().vsno);
            Assert.True(view.isValid());
            Assert.False(sheet.isValid());
            view.deleteDraftLine();
            Assert.Contains(";GXDMY;DRAFT;DFDEL\n@GO", Sent("DRAFT"));
            view.close();
            // Deleting the closed view sends VWERSE with the view's pick ID 7.
            view.delete();
            Assert.Contains(";VWERSE;DEL @ENT @PICKID ID 7 IDEND", Sent("VWERSE"));
        }

        [Fact]
        public void View_kinds_refuse_what_they_cannot_do()
        {
            SxVS[] list = SxModel.getActive().getVSList();
            // Renaming is refused with a different code for the sheet (50027) than for the view
            // (50028).
            Assert.Equal(50027, Assert.Throws<SxException>(() => list[0].setName("X")).ircode[1]);
            Assert.Equal(50028, Assert.Throws<SxException>(() => list[1].setName("X")).ircode[1]);
            // The sheet cannot be moved (50016), and the plain view cannot be rotated (50017).
            Assert.Equal(50016, Assert.Throws<SxException>(() => list[0].move(new SxPos())).ircode[1]);
            Assert.Equal(50017, Assert.Throws<SxException>(() => list[1].rotate(10, true)).ircode[1]);
            // The 13-character name is refused for length with 50026.
            Assert.Equal(50026, Assert.Throws<SxException>(() => list[2].setName("NAME_TOO_LONG")).ircode[1]);
            // (0,0,1) and (0,1,1) are not perpendicular, and this axis pair is refused with 50004.
            Assert.Equal(50004, Assert.Throws<SxException>(() => list[2].setCoord(new SxPos(), new SxVec(0, 0, 1), new SxVec(0, 1, 1))).ircode[1]);
            // View kind 7 is refused with 50003.
            Assert.Equal(50003, Assert.Throws<SxException>(() => SxModel.getActive().createVSView(7, 1)).ircode[1]);
        }
    }
}
