/*
 * Tests the interactive picking and measuring calls of SxSys. Each pick call sends its request,
 * and the test reads the hit position, entities, faces and edges parsed from the reply files.
 * Measuring calls are checked by the pick and position text they build. A second test covers picks
 * refused with SxException; a third, a cancelled pick that leaves GXDMY as the last request.
 */
using System.Linq;
using Xunit;

namespace sxnet.Tests
{
    public class J03_InputTests : CadTest
    {
        public J03_InputTests(CadFixture fixture) : base(fixture) { }

        [Fact]
        public void J3_InteractiveInput()
        {
            SxPos pos = SxSys.getPos();
            Assert.Equal(12.5, pos.x);
            Assert.Equal(41, SxSys.getHitEntSegList()[0].Id);
            Assert.Equal(2, SxSys.getHitFaceList()[0].faceno);
            Assert.Equal(3, SxSys.getHitEdgeList()[0].edgeno);
            Assert.Equal(6, SxSys.getPosList()[1].z);

            // MULTI mode with no initial selection sends JVENT .KIND 4; the reply gives a segment
            // with Id 41 and type 2.
            SxEntSeg seg = (SxEntSeg)SxSys.getEnt(SxSys.ENTMODE_MULTI, SxSys.MULTI_INIT_NONE);
            Assert.Contains(";JVENT .KIND 4 :", Sent("JVENT"));
            Assert.Equal(new[] { 41, 2 }, new[] { seg.Id, seg.Type });
            Assert.Equal(7.25, SxSys.getHitPos().y);
            Assert.IsType<SxEntGrp>(SxSys.getEntList(SxSys.ENTMODE_PART)[1]);
            // For JVENTS the .KIND keyword goes on the line after the command, not on the same
            // line.
            Assert.Contains(";JVENTS\n.KIND 1 :", Sent("JVENTS"));
            Assert.Equal(305, SxSys.getFace().face_type);
            Assert.Equal(5, SxSys.getHitPos().z);
            Assert.Single(SxSys.getFaceList());
            Assert.Equal(65, SxSys.getEdge().edge_type);
            Assert.Single(SxSys.getEdgeList());

            SxOptSelect opt = new SxOptSelect();
            opt.select_ent = true;
            opt.ent_mode = SxSys.ENTMODE_SEG;
            opt.select_pos = true;
            opt.text = "pick a/b";
            SxInfSelect sel = SxSys.select(opt);
            // Picking both an entity and a position with a text gives .KIND 66, and the slash in
            // the message is doubled.
            Assert.Contains(";JVSEL .KIND 66 .MSG /pick a//b/ :", Sent("JVSEL"));
            Assert.Equal(41, sel.ent.Id);
            Assert.Equal(12.5, sel.pos.x);

            // the picks are taken 9.9 % of the line's length back from its middle point
            Assert.Equal(90.0, SxSys.getAngle(seg, seg));
            // 40.1 is 50 − 9.9, as for a line of length 100 lying along X from the origin: the
            // middle is 50, less 9.9 % of 100.
            Assert.Contains(";@ENT;@PICKID ID 41 PNO 1 MID 0 ENO 0 FNO 0 \n P 40.1000000000 0.0000000000 0.0000000000 IDEND", Sent("MESANG"));
            Assert.Equal(100.0, SxSys.getLength(new object[] { seg }));
            Assert.Contains(";@WINID ID 41\n IDEND\n@GO", Sent("MESLEN"));
            Assert.Equal(5.0, SxSys.getDistance(new SxPos(0, 0, 0), new SxPos(3, 4, 0)).dist);
            // Positions are written with eight decimals after @POS;@HIT.
            Assert.Contains(";@POS;@HIT X 3.00000000 Y 4.00000000 Z 0.00000000 ,", Sent("MESDIST"));
            Assert.Equal("/opt/cad", SxSys.getDir());
            Assert.True(Host.Requests.Count(r => r.Contains(";GXDMY")) > 5);
        }

        [Fact]
        public void Bad_picks_are_refused()
        {
            // Default options select nothing and are refused with 50003, as is the unknown entity
            // mode 9 below.
            Assert.Equal(50003, Assert.Throws<SxException>(() => SxSys.select(new SxOptSelect())).ircode[1]);
            SxOptSelect opt = new SxOptSelect();
            opt.select_ent = true;
            opt.ent_mode = 9;
            Assert.Equal(50003, Assert.Throws<SxException>(() => SxSys.select(opt)).ircode[1]);
            SxSys.getPos();
            SxFace cylinder = SxSys.getHitFaceList()[0];
            // Measuring an angle between the first hit face and itself is refused with 50000 +
            // COLOR_EXT2; a position paired with a face gives 50003.
            Assert.Equal(50000 + SxSys.COLOR_EXT2, Assert.Throws<SxException>(() => SxSys.getAngle(cylinder, cylinder)).ircode[1]);
            Assert.Equal(50003, Assert.Throws<SxException>(() => SxSys.getAngle(new SxPos(), cylinder)).ircode[1]);
        }

        [Fact]
        public void Cancelled_pick_sends_the_dummy_command_and_rethrows()
        {
            // An error reply with ir1 104 is rethrown, and the last request sent afterwards is the
            // GXDMY dummy command.
            Host.SetReply("JVENT", "<sx_err ir0=\"8\" ir1=\"104\" ir2=\"0\">cancelled</sx_err>");
            SxException e = Assert.Throws<SxException>(() => SxSys.getEnt());
            Assert.Equal(104, e.ircode[1]);
            Assert.Equal("GXDMY", CadHost.CadHost.CommandCode(Host.Requests.Last()));
        }
    }
}
