/*
 * Tests parts, related parts, groups and reference entities. It covers creating them, reading
 * their detail and extra information, renaming, moving, nesting, saving, replacing and freeing
 * them. Every step is checked against the command text it sends, such as TD4MAK, TD4MOD or JVPIX3,
 * or against values read from scripted replies. The first test wraps a block in one part and
 * creates a second part by name, then runs most part calls on that second part. The second test
 * does the same for related parts, groups and references built on a 2D line. The third test checks
 * rejected inputs and their codes.
 */
using System;
using Xunit;

namespace sxnet.Tests
{
    public class J16_PartTests : CadTest
    {
        static readonly SxPos O = new SxPos(0, 0, 0);
        /// <summary>
        /// The origin with unit Z and X vectors forms the coordinate frame passed to the setCoord
        /// calls.
        /// </summary>
        static readonly SxVec Z = new SxVec(0, 0, 1), X = new SxVec(1, 0, 0);

        public J16_PartTests(CadFixture fixture) : base(fixture) { }

        [Fact]
        public void J16_PartsAndAssemblies()
        {
            SxEntSeg block = SxEntSeg.createBlock3D(O, 10, 10, 10, 0, 0, 0);
            // Creating a part from an entity list writes the part name, layer and comment fields.
            SxEntPart made = SxEntPart.create(new SxEnt[] { block }, "P2", "c", 1);
            Assert.Contains(".PARTSNAME /P2/\n.LAYER /1/\n.COMMENTx /c/\n", Sent("TD4MAK"));
            SxEntPart p = SxEntPart.create("P1");
            Assert.Contains(";TD4MAK;JKT0 ;@IOFF OPNPD ;@IOFF ;OUTCRT\n.PRTNAME /P1/\n:", Sent("TD4MAK"));
            SxInfPart inf = p.getInfDetail();
            Assert.Contains(";JVGPID .KIND 0 .ID " + p.Id + " :", Sent("JVGPID"));
            // The detail comes from the JVGPID reply, so the name is BOLT even though the part was
            // created as P1.
            Assert.Equal(new object[] { "BOLT", true }, new object[] { inf.name, inf.is_external });
            // List results keep input order, so index 0 holds p's detail.
            Assert.Equal("BOLT", SxEntPart.getInfDetailList(new[] { p, made })[0].name);
            Assert.NotNull(p.getParent());
            Assert.Equal(3, p.getChildList(true).Length);
            Assert.NotNull(p.getEntList());
            Assert.Equal(2, p.getSamePartList().Length);
            Assert.Equal("NUT", p.getInfPartTree().child_list[1].inf.name);

            p.setName("P9", "c", "f9", true);
            // Renaming sends the old part and model names next to the new ones.
            Assert.Contains(".OLDPNAME /BOLT/\n.OLDMNAME /bolt/\n.NEWPNAME /P9/\n.NEWCMNTx /c/\n.NEWMNAME /f9/\n", Sent("TD4MOD"));
            SxParmPartName pn = new SxParmPartName();
            pn.part = p; pn.name = "N"; pn.comment = "c"; pn.filename = "f";
            SxEntPart.setName(new[] { pn }, true);
            p.setCoord(new SxPos(1, 2, 3), Z, X);
            // The origin (1,2,3) appears as ORGZ 3, and vector parts are written with sixteen
            // decimals.
            Assert.Contains(".ORGZ 3.00000000\n.KIND 3\n.ZVECX 0.0000000000000000\n", Sent("JVSMTX"));
            SxParmPartCoord pc = new SxParmPartCoord();
            pc.part = p; pc.org = O; pc.zvec = Z; pc.xvec = X;
            SxEntPart.setCoord(new[] { pc });
            p.setParent(made);
            p.add(new SxEnt[] { block });
            p.takeOut(true);
            // takeOut picks the part and sends INCHG together with its model name.
            Assert.Contains(";TD4MOD;INCHG\n@PICKID ID " + p.Id + " IDEND\n;@GO\n.MSG /ALL / \n.SHORI /1/ \n.MODELNAME /BOLT/\n", Sent("TD4MOD"));
            p.takeIn(true, true);
            SxFileModel file = new SxFileModel("/data/models/base.icd");
            Assert.NotNull(SxEntPart.putRad(file, true, O, 0, 0, Math.PI / 2));
            Assert.Contains(";TD4ARG;ARGSTD;@IOFF;INPRT\n", Sent("TD4ARG"));
            // Angles are in radians: π/2 is written as 1.57079632679490 with fourteen decimals.
            Assert.Contains(".ANGX /0.00000000000000/ .ANGY /0.00000000000000/ .ANGZ /1.57079632679490/", Sent("TD4ARG"));
            p.saveAs("/data/models", "p1", "c");
            // saveAs picks the part and writes the file name p1 in .FILEx.
            Assert.Contains(";GXDMY;APLSAV;SAPRT\n@PICKID ID " + p.Id + " IDEND\n.FILEx /p1/\n", Sent("APLSAV"));
            // a 3D part's work plane is found, so the part can be made active
            Assert.NotNull(p.setActive());
            Assert.Contains(";TD4MOD;PTINP\n@PICKID ID " + p.Id + " IDEND", Sent("TD4MOD"));
            SxEntPart.setActiveTop();
            SxEntPart.setNameTop("TOP", "c");
            p.replace(made, true);
            // Replacing with another part sends PTRPL with PTRFL and BUHIN for the picked part.
            Assert.Contains(";TD4MOD;PTRPL;PTRFL;BUHIN\n;@ION;ALLCHG\n@PICKID ID " + p.Id, Sent("TD4MOD"));
            p.replace(file, true);
            p.setAccess(true);
            Assert.Contains(";TD4MOD;PTACC;TARLS;TAFLLW\n", Sent("TD4MOD"));

            p.setInfEx("k=v");
            // The extra information text is sent Base64-encoded in a JVPIX PSET request;
            // Host.Requests is searched directly.
            Assert.Contains(Host.Requests, r => r.Contains(";JVPIX;PSET\n@WINID ID " + p.Id + " IDEND\n/ /\n/ " + SxSys.StringToBase64String("k=v") + " /"));
            // The value read back comes from the host's reply, not from the k=v just set.
            Assert.Equal("maker=ACME", p.getInfEx());
            Assert.Equal(new[] { "maker=ACME" }, SxEntPart.getInfExList(new[] { p }));
            // a part with no information comes back as a self-closing string
            Host.SetReply("JVPIX3", "<sx_ent kind=\"6\" type=\"100\" id=\"" + made.Id + "\" prmno=\"0\" dim=\"1\" part_id=\"" + made.Id + "\"/><sx_int>1</sx_int><sx_str/>"
                + "<sx_ent kind=\"6\" type=\"100\" id=\"" + p.Id + "\" prmno=\"0\" dim=\"1\" part_id=\"" + p.Id + "\"/><sx_int>1</sx_int><sx_str>bQBhAGsAZQByAD0AQQBDAE0ARQA=</sx_str>");
            // Results keep input order, so made's empty information becomes an empty string at
            // index 0.
            Assert.Equal(new[] { "", "maker=ACME" }, SxEntPart.getInfExList(new[] { made, p }));
            Host.ClearReplies();
            SxParmPartInfEx px = new SxParmPartInfEx();
            px.part = p; px.info = "a";
            SxEntPart.setInfEx(new[] { px });
            p.deleteInfEx();
            p.setInfInst("v", "A");
            // The instance key A is sent encoded ahead of the picked part id.
            Assert.Contains(";JVPIX3;ATTRSET;INST\n/ " + SxSys.StringToBase64String("A") + " /\n@WINID ID " + p.Id + " IDEND\n", Sent("JVPIX3"));
            Assert.Equal("maker=ACME", p.getInfInst("A"));
            Assert.Single(SxEntPart.getInfInstList(new[] { p }, "A"));
            p.deleteInfInst("A");
            p.setInfRef("v", "A");
            Assert.Equal("maker=ACME", p.getInfRef("A"));
            Assert.Single(SxEntPart.getInfRefList(new[] { p }, "A"));
            p.deleteInfRef("A");
            SxInfPurchased bought = p.getInfPurchased();
            // Purchased-part details are read from the reply: major and minor types and the serial
            // number.
            Assert.Equal(new object[] { 11, 11001, "SN-123" }, new object[] { bought.major_type, bought.minor_type, bought.serial_number });
            // A null entry keeps a null slot, and only p's id appears in the JVPCH2 request.
            SxInfPurchased[] boughtList = SxEntPart.getInfPurchasedList(new[] { null, p });
            Assert.Contains(";JVPCH2\n.PID " + p.Id + " :\n", Sent("JVPCH2"));
            Assert.Null(boughtList[0]);
            Assert.Equal("ACME", boughtList[1].maker_name);
            bought.minor_type = SxInfPurchased.MNTYPE_GEAR;
            p.setInfPurchased(bought, true);
            // Switching minor_type to MNTYPE_GEAR shows up as MNRTYP 11002, and the serial number
            // is sent Base64-encoded.
            Assert.Contains("..PROCMD /1/\n..MJRTYP /11/\n..MNRTYP /11002/\n..SRLNUM /" + SxSys.StringToBase64String("SN-123") + "/\n", Sent("TD4MOD"));
            p.deleteInfPurchased(true);
            p.setInfMaterial(SxSys.getInfMaterials()[0]);
            Assert.Single(p.getInfMaterialList());
            Assert.NotNull(SxEntPart.checkCollisions(new[] { p }, 0.1, false));
            Assert.NotNull(SxEntPart.checkCollisions2(new[] { p }, 0.1, false));
            // The option has p on both sides, so its id appears twice in the JVCLS2 request.
            SxEntPart.checkCollisions(new[] { null, new SxOptCollision(new[] { p }, new[] { p }) }, null, false);
            Assert.Contains(";JVCLS2\n0\n" + p.Id + " \n@GO\n" + p.Id + " \n@GO\n@GO\n", Sent("JVCLS2"));
            p.free();
        }

        [Fact]
        public void J16_RelatedPartsGroupsAndReferences()
        {
            EntitiesAre2DLines();
            SxEntSeg line = SxEntSeg.createLine2D(O, new SxPos(10, 0, 0));
            SxEntRPart r = SxEntRPart.create(new SxEnt[] { line }, "R1", 1);
            // Creating a related part picks the line and writes the name R1 and layer 1.
            Assert.Contains(";RPARTS;CRT ;OLCN;@IOFF SET\n;@WINID ID " + line.Id + "\n IDEND\n@GO\n.MSG /YES/\n.RPARTS /R1/\n.LAYER /1/\n", Sent("RPARTS"));
            r.add(new SxEnt[] { line });
            r.exclude(new SxEnt[] { line });
            Assert.NotNull(r.getEntList());
            SxInfRPart ri = r.getInfDetail();
            // The detail values come from the reply, including position x = 5 and the 3D part
            // name.
            Assert.Equal(new object[] { "R1", 5.0, "BOLT" }, new object[] { ri.name, ri.pos.x, ri.part3d_name });
            Assert.Single(SxEntRPart.getInfDetailList(new[] { r }));
            r.setCoord(new SxPos(5, 5, 0));
            r.setName("R2", "c", true);
            // The rename request carries the old name R1 and the new name R2.
            Assert.Contains(";JBNCNG 1 2 /!XY/ /R1/ /R2/ 0 / /", Sent("JBCCNG"));
            r.free();

            SxEntGrp g = SxEntGrp.create(new SxEnt[] { line }, "G1", "c");
            // Group creation writes one selected entity, the name G1, the comment and VSNO 1.
            Assert.Contains(".SELECT-NUM /1/\n.GROUP /G1/\n.COMMENT /c/\n.VSNO /1/\n", Sent("GROUP"));
            g.add(new SxEnt[] { line });
            g.exclude(new SxEnt[] { line });
            Assert.NotNull(g.getEntList());
            Assert.Equal("G1", g.getInfDetail().name);
            g.setName("G2", "c");
            // The rename request lists two entries: the old name G1 with its comment, then the new
            // name G2.
            Assert.Contains(";GROUP ;REN\n.SELECT-NUM /2/\n.GROUP /G1/\n.COMMENT /group/\n.VSNO /1/\n.GROUP /G2/\n", Sent("GROUP"));
            g.free();

            SxVS sheet = SxModel.getActive().createVS("S");
            // A reference to the new sheet at scale 1 and angle 0 writes those values, then the
            // origin as its position.
            SxEntRefer rf = SxEntRefer.create(true, sheet, O, 1, 0);
            Assert.Contains(".SCL 1.000000\n.ANG 0.00000000\n:\n@POS @HIT X 0.00000000 Y 0.00000000 Z 0 ,", Sent("KLOAD"));
            Assert.Equal("!XY", rf.getInfDetail().ref_vs_name);
            rf.setScale(2);
            // setScale sends the new scale 2 with six decimals.
            Assert.Contains(";KACNTL;SCL\n@WINID ID " + rf.Id + " IDEND\n@GO\n.SCL 2.000000 :", Sent("KACNTL"));
            rf.replace(sheet);
            rf.setAttribute(true);
            rf.free();
        }

        [Fact]
        public void Part_information_is_checked()
        {
            SxEntPart p = SxEntPart.create("P1");
            SxInfPurchased bad = new SxInfPurchased();
            bad.major_type = SxInfPurchased.MJTYPE_NO_SPECIFY;
            bad.minor_type = SxInfPurchased.MNTYPE_GEAR;
            // MJTYPE_NO_SPECIFY with a gear minor type fails with 50003.
            Assert.Equal(50003, Assert.Throws<SxException>(() => p.setInfPurchased(bad, true)).ircode[1]);
            bad.minor_type = SxInfPurchased.MNTYPE_NO_SPECIFY_OTHER;
            bad.serial_number = new string('s', 128);
            // A 128-character serial number fails with 50026, as does a 41-character part name
            // below.
            Assert.Equal(50026, Assert.Throws<SxException>(() => p.setInfPurchased(bad, true)).ircode[1]);
            Assert.Equal(50026, Assert.Throws<SxException>(() => SxEntPart.create(new string('n', 41))).ircode[1]);
            // A name made only of spaces fails with 50003.
            Assert.Equal(50003, Assert.Throws<SxException>(() => SxEntPart.create("  ")).ircode[1]);
            // The X vector (0,1,1) has a dot product of 1 with Z (0,0,1), not 0, and setCoord
            // rejects it with 50006.
            Assert.Equal(50006, Assert.Throws<SxException>(() => p.setCoord(O, Z, new SxVec(0, 1, 1))).ircode[1]);
        }
    }
}
