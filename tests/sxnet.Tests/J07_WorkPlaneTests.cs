/*
 * Exercises work planes of the active model. It creates and finds them, then reads and changes the
 * top part: its name, coordinates, extra information, reference attribute and purchased-part data.
 * It also runs 3D-to-2D projections and 3D parametric values, and checks each call against the
 * command text recorded for its keyword. getWFList is used by position: entry 0 is the global
 * plane and entry 1 the work plane. The second test relies on that order to show which rules each
 * plane enforces. It also shows that projection options which fail validation never send HIDLIN.
 */
using Xunit;

namespace sxnet.Tests
{
    public class J07_WorkPlaneTests : CadTest
    {
        public J07_WorkPlaneTests(CadFixture fixture) : base(fixture) { }

        [Fact]
        public void J7_WorkPlanesAndDrawingGeneration()
        {
            SxModel m = SxModel.getActive();
            Assert.Equal(1, m.createWF("W1").wfno);
            // Creation sends STRUCT with the new name, followed by two @GO steps.
            Assert.Contains("STRUCT;CRT;NEWOPEN;SPEC .STRCT /W1/ :\n;@GO;@GO\n", Sent("STRUCT"));
            Assert.Equal(1, m.getWF("W1").wfno);
            Assert.Contains(";JVGNVW .SXDIM 3 .MODEL 1 .NAME W1 :", Sent("JVGNVW"));
            SxWF work = m.getWFList()[1];
            SxWF g = m.getGlobalWF();
            // Index 0 of getWFList is the global plane and index 1 the work plane.
            Assert.Equal(new[] { SxWF.TYPE_GLOBAL_WF, SxWF.TYPE_WORK_WF }, new[] { g.Type, work.Type });
            SxInfWF inf = g.getInf();
            Assert.Equal(new[] { "3D", "ASSY" }, new[] { inf.name, inf.top_name });
            work.setName("W2");
            // Work planes are renamed with kind 3, where sheets used 2. The old name sent is 3D.
            Assert.Contains(";VWNCNG 1 3 /3D/ /W2/", Sent("VWNCNG"));
            Assert.Equal(1, work.setActive().pdno);
            Assert.Equal(1, SxWF.getActive().wfno);
            Assert.Equal(51, g.getSegList(0, 10, true, false)[0].Id);
            // The request fields follow the arguments: range 0 to 10 gives .NUM0 0 .NUM1 10, true
            // gives .VISI 1 and false gives .RPART 0.
            Assert.Contains(";JVUVW .KIND 1 .SXDIM 3 .MODEL 1 .VWNO 1 .NUM0 0 .NUM1 10 .VISI 1 .RPART 0", Sent("JVUVW"));
            Assert.Single(g.getTopSegList(0, 10, true));
            Assert.Equal(2, g.getEntList(new SxBox(new SxPos(0, 0, 0), new SxPos(10, 10, 10)), true).Length);
            // The box query names the model and the work plane number.
            Assert.Contains(";JVSBOX .KIND 1 .MID 1 .WFNO 1", Sent("JVSBOX"));
            Assert.Equal(54, g.getGrp("G1").Id);
            Assert.Single(g.getGrpList());
            Assert.Equal(55, g.getPartList("BOLT")[0].Id);
            Assert.Contains(".PNAME /BOLT/ :", Sent("JVUVW"));
            Assert.Equal(3, g.getTopPartList().Length);
            Assert.NotNull(g.getPartNew("BOLT"));
            Assert.Single(g.getAsmPlaneList());

            SxInfPartTree tree = g.getInfPartTree();
            Assert.Contains(";JVGPID\n.KIND 5 .MODEL 1 .WFNO 1 :", Sent("JVGPID"));
            // The tree root carries the top part's name, its extra information string, its entity
            // and two children.
            Assert.Equal(new object[] { "ASSY", "maker=ACME", 61, 2 }, new object[] { tree.inf.name, tree.ex_inf, tree.entpart.Id, tree.child_list.Length });
            Assert.Equal("NUT", tree.child_list[1].inf.name);
            // Each child links back to the same tree object as its parent.
            Assert.Same(tree, tree.child_list[1].parent);

            Assert.Equal(200.0, g.getExtent().max.x);
            Assert.Equal(1, g.getWindow().pdno);
            Assert.Equal(1, g.getModel().model_id);

            g.setNameTopPart("TOP", "c");
            // The old part and model names are sent alongside the new ones, and the comment "c"
            // goes in .NEWCMNTx.
            Assert.Contains(".OLDPNAME /ASSY/\n.OLDMNAME /base/\n.NEWPNAME /TOP/\n.NEWCMNTx /c/\n", Sent("TD4MOD"));
            g.setCoordTopPart(new SxPos(1, 2, 3), new SxVec(0, 0, 1), new SxVec(1, 0, 0));
            Assert.Contains(";JVSMT2", Sent("JVSMT2"));
            Assert.Equal("maker=ACME", g.getInfExTopPart());
            g.setInfExTopPart("k=v");
            // Extra information is sent Base64-encoded rather than as plain text.
            Assert.Contains(SxSys.StringToBase64String("k=v"), Sent("JVPIX"));
            g.deleteInfExTopPart();
            Assert.Contains(";JVPIX;PDEL", Sent("JVPIX"));
            Assert.Equal("maker=ACME", g.getInfRefTopPart("ATTR"));
            g.setInfRefTopPart("v", "ATTR");
            Assert.Contains(";JVPIX;ATTRSET;REF", Sent("JVPIX"));

            SxInfPurchased bought = g.getInfPurchasedTopPart();
            Assert.Contains(";JVPCHS\n.PID 1 :", Sent("JVPCHS"));
            Assert.Equal(new object[] { 11, 11001, "SN-123", "ACME" }, new object[] { bought.major_type, bought.minor_type, bought.serial_number, bought.maker_name });
            // Changing the minor type to MNTYPE_GEAR is sent as 11002.
            bought.minor_type = SxInfPurchased.MNTYPE_GEAR;
            bought.serial_number = new string('s', 125);
            g.setInfPurchasedTopPart(bought);
            // The 125-character serial number is sent in pieces of at most 60 characters, each
            // Base64-encoded: 60 + 60 + 5.
            Assert.Contains("..PROCMD /1/\n..MJRTYP /11/\n..MNRTYP /11002/\n..SRLNUM /" + SxSys.StringToBase64String(new string('s', 60)) + "/\n", Sent("TD4MOD"));
            // The last piece holds the remaining five characters.
            Assert.Contains("..SRLNUM /" + SxSys.StringToBase64String("sssss") + "/\n", Sent("TD4MOD"));
            g.deleteInfPurchasedTopPart();
            // Deleting the purchased data sends .PROCMD 2 with major type 99 and minor type 99000,
            // where setting it sent .PROCMD 1.
            Assert.Contains("..PROCMD /2/\n..MJRTYP /99/\n..MNRTYP /99000/\n", Sent("TD4MOD"));

            SxOpt3D2D_2 opt = new SxOpt3D2D_2();
            opt.view_front = true;
            g.project3D2D_2(opt);
            // The HIDLIN text is read once into cmd so that several fragments are matched against
            // the same request.
            string cmd = Sent("HIDLIN");
            Assert.Contains(";HIDLIN;SMDL;HDLN1\n", cmd);
            // Setting view_front turns on the .VIEWFG flag.
            Assert.Contains("..VIEWFG /1/\n", cmd);
            Assert.Contains("..VIEWPX /60.000000/\n..VIEWPY /30.000000/\n.SHORI /1/\n", cmd);
            Assert.Contains(".EXTERNAL / 1000000/\n.MUTUAL / 0000200/\n", cmd);
            g.project3D2DIsome_2(opt, new SxPos(1, 2, 3), new SxPos(4, 5, 0));
            // The isometric projection sends DVLP1 instead of HDLN1.
            Assert.Contains(";HIDLIN;SMDL;DVLP1\n", Sent("HIDLIN"));
            // Only the second position passed is matched in the command.
            Assert.Contains("@HIT X 4.00000000 Y 5.00000000 Z 0.00000000 ,", Sent("HIDLIN"));

            SxInf3DParam[] prm = g.getInf3DParametric();
            Assert.Contains(";JVUVW .KIND 9 .SXDIM 3 .MODEL 1 .VWNO 1 :", Sent("JVUVW"));
            // The parametric list holds two entries: a length value of 50 and a point whose z is
            // 6.
            Assert.Equal(new object[] { 2, 6.0, 50.0 }, new object[] { prm.Length, prm[1].pos.z, prm[0].dvalue });
            g.exec3DParametric(prm);
            // A length is sent as a plain number, and a point as "( x, y, z )".
            Assert.Contains("..PARANM /L1/\n..FVALUE /50/\n..PARANM /P1/\n..FVALUE /( 4, 5, 6 )/\n", Sent("PARAM3"));
            g.setDisp3DParamDim(true);
            Assert.Contains(";PARAM3;PRMVIS;VISI;@GO", Sent("PARAM3"));
            Assert.True(g.isValid());
            work.close();
            work.delete();
        }

        [Fact]
        public void Work_plane_rules_refuse_bad_input()
        {
            SxWF g = SxModel.getActive().getGlobalWF(), work = SxModel.getActive().getWFList()[1];
            // The global plane cannot be renamed (50015).
            Assert.Equal(50015, Assert.Throws<SxException>(() => g.setName("X")).ircode[1]);
            // The work plane refuses changes to its top part name (50025).
            Assert.Equal(50025, Assert.Throws<SxException>(() => work.setNameTopPart("X", null)).ircode[1]);
            // The 13-character name is refused for length with 50026.
            Assert.Equal(50026, Assert.Throws<SxException>(() => work.setName("NAME_TOO_LONG")).ircode[1]);
            SxInfPurchased bad = new SxInfPurchased();
            bad.major_type = SxInfPurchased.MJTYPE_OTHER;
            bad.minor_type = SxInfPurchased.MNTYPE_GEAR;
            // A gear minor type under the OTHER major type is refused with 50003.
            Assert.Equal(50003, Assert.Throws<SxException>(() => g.setInfPurchasedTopPart(bad)).ircode[1]);
            SxOpt3D2D_2 opt = new SxOpt3D2D_2();
            opt.tangent_mode = 5;
            // tangent_mode 5 is refused with 50003.
            Assert.Equal(50003, Assert.Throws<SxException>(() => g.project3D2D_2(opt)).ircode[1]);
            opt = new SxOpt3D2D_2();
            opt.outline_style = 7;
            // outline_style 7 is refused with 50003, using a fresh options object so that only one
            // field is invalid.
            Assert.Equal(50003, Assert.Throws<SxException>(() => g.project3D2D_2(opt)).ircode[1]);
            // Neither refused projection recorded a HIDLIN request, so the options are checked
            // before any command is sent.
            Assert.DoesNotContain(Host.Requests, r => r.Contains(";HIDLIN"));
        }
    }
}
