/*
 * Exercises the assembly-plane API against a scripted host: each step calls an SxAsmPlane member,
 * then checks either the command text that Sent returns for a keyword or the object parsed from a
 * reply. The first test follows one plane through creation, activation, queries, offsets,
 * coordinate changes, reset and close. The second checks that a list query gives null for a plane
 * whose virtual space disagrees with its reply while the next plane still gets its own entry. The
 * third checks the error codes raised after deletion and for a bad axis pair.
 */
using Xunit;

namespace sxnet.Tests
{
    public class J08_AsmPlaneTests : CadTest
    {
        public J08_AsmPlaneTests(CadFixture fixture) : base(fixture) { }

        [Fact]
        public void J8_AssemblyPlanes()
        {
            // Index 1 of the list is the virtual space that getInf and getVS later report as vsno
            // 2.
            SxVS view = SxModel.getActive().getVSList()[1];
            Assert.Equal(1, SxAsmPlane.create(view).plane_no);
            Assert.Contains(";PLNVWP @PLNVWP @AUTOVW =3 ;@ENT @PICKID ID 7 IDEND\n..MSGBOX /YES/\n@GO", Sent("PLNVWP"));
            // Both create overloads return plane number 1. This one builds the plane from an
            // origin at z 10, which getInf reports back below.
            Assert.Equal(1, SxAsmPlane.create(new SxPos(0, 0, 10), new SxVec(0, 0, 1), new SxVec(1, 0, 0)).plane_no);
            SxAsmPlane p = SxAsmPlane.getActive();
            p.setActive(SxWindow.getActive());
            Assert.Contains(";PLNAVW 1 1", Sent("PLNAVW"));
            SxInfAsmPlane inf = p.getInf();
            Assert.Contains(";JVGAPI .MODEL 1 .WFNO 1 .PLNO 1", Sent("JVGAPI"));
            // the reply gives the x and y axes; z is their cross product
            Assert.Equal(new[] { 10.0, 1.0 }, new[] { inf.cs.org.z, inf.cs.zvec.z });
            Assert.Equal(new[] { 2, 1 }, new[] { inf.vs.vsno, inf.wf.wfno });
            Assert.Single(SxAsmPlane.getInfList(new[] { p }));
            Assert.Equal(SxAsmPlane.STATUS_VISIBLE, p.getStatus(null));
            Assert.Equal(new[] { SxAsmPlane.STATUS_VISIBLE }, SxAsmPlane.getStatus(new[] { p }, null));
            // An offset given as a position sends a picked point with coordinates printed to eight
            // decimals. An offset given as a distance appends the value to the command instead.
            p.offset(new SxPos(0, 0, 5));
            Assert.Contains("@PLNOFS =1 =1\n@POS @HIT S 1 X 0.00000000 Y 0.00000000 Z 5.00000000,", Sent("PLNOFS"));
            p.offset(2.5);
            Assert.Contains("@PLNOFS =1 =1 =2.50000000", Sent("PLNOFS"));
            // The single-plane and batch setCoord send different commands, JVSMT and JVSMTS, each
            // carrying the new origin z.
            p.setCoord(new SxPos(0, 0, 1), new SxVec(0, 0, 1), new SxVec(1, 0, 0));
            Assert.Contains(".ORGZ 1.00000000\n:", Sent("JVSMT"));
            SxParmAsmCoord c = new SxParmAsmCoord();
            c.plane = p; c.org = new SxPos(0, 0, 2); c.zvec = new SxVec(0, 0, 1); c.xvec = new SxVec(1, 0, 0);
            SxAsmPlane.setCoord(new[] { c });
            Assert.Contains(".ORGZ 2.00000000\n:", Sent("JVSMTS"));
            SxAsmPlane.update();
            Assert.Contains(";@VWFRNW", Sent("VWFRNW"));
            p.reset();
            Assert.Contains(";@PLNUND 1 1", Sent("PLNUND"));
            p.setInitialState();
            Assert.Contains(";@PLNUSV 1 1", Sent("PLNUSV"));
            SxAsmPlane.fixInput(true);
            Assert.Contains(";@VWFFIX", Sent("VWFFIX"));
            Assert.Equal(51, p.getSegList(0, 10, true, false, true, true)[0].Id);
            Assert.Equal(new[] { 2, 1, 1, 1 }, new[] { p.getVS().vsno, p.getWF().wfno, p.getWindow().pdno, p.getModel().model_id });
            Assert.Equal(1, SxAsmPlane.getWindow(new[] { p })[0].pdno);
            Assert.Single(SxAsmPlane.getAsmPlaneList(true));
            Assert.True(p.isEqual(SxAsmPlane.getActive()));
            Assert.True(p.isValid());
            p.close();
            Assert.Contains(";PLNDEL =1 /!XY/\n.MSG /YES/", Sent("PLNDEL"));
        }

        [Fact]
        public void A_stale_plane_in_a_list_leaves_the_later_planes_their_own_reply()
        {
            SxAsmPlane p = SxAsmPlane.getActive();
            // its number now names another plane: the reply for it has another virtual plane
            SxAsmPlane stale = new SxAsmPlane(p) { plane_vs = SxModel.getActive().getVSList()[0] };
            string plane = "<sx_inf_asmplane><sx_wf model_id=\"1\" wfno=\"1\" type=\"1\"/><sx_vs model_id=\"1\" vsno=\"{0}\" type=\"0\" refid=\"0\"/><sx_pos x=\"0\" y=\"0\" z=\"0\"/><sx_vec x=\"1\" y=\"0\" z=\"0\"/><sx_vec x=\"0\" y=\"1\" z=\"0\"/></sx_inf_asmplane>";
            // The first reply entry names virtual space 3, which the stale copy does not match, so
            // its slot comes back null.
            Host.SetReply("JVGAP2", string.Format(plane, 3) + string.Format(plane, p.plane_vs.vsno));
            SxInfAsmPlane[] infs = SxAsmPlane.getInfList(new[] { stale, p });
            Assert.Null(infs[0]);
            Assert.Equal(p.plane_vs.vsno, infs[1].vs.vsno);
        }

        [Fact]
        public void A_deleted_plane_refuses_further_use()
        {
            SxAsmPlane p = SxAsmPlane.getActive();
            p.delete();
            // The error code is read from the second slot of ircode. Once deleted, both a repeated
            // delete and an offset raise 50003.
            Assert.Equal(50003, Assert.Throws<SxException>(() => p.delete()).ircode[1]);
            Assert.Equal(50003, Assert.Throws<SxException>(() => p.offset(1.0)).ircode[1]);
            // These axes are not perpendicular, and the call raises a different code, 50004.
            Assert.Equal(50004, Assert.Throws<SxException>(() => SxAsmPlane.getActive().setCoord(new SxPos(), new SxVec(0, 0, 1), new SxVec(0, 1, 1))).ircode[1]);
        }
    }
}
