/*
 * Covers entity information and attributes on two block solids. It reads single and listed info,
 * extents and owners, sets colour, line style and width, layer, visibility, shading, translucency,
 * draft and dimension attributes, then reads and sets materials and erases and deletes. Each call
 * is checked against the command text recorded for its keyword. The list forms, such as
 * getInfList, getExtentList and getInfMaterialList, send one request covering every entity given.
 * The second test checks refusals for values out of range, for a count mismatch and, after the
 * JVEINF reply is replaced, for an entity kind.
 */
using Xunit;

namespace sxnet.Tests
{
    public class J11_EntityAttributeTests : CadTest
    {
        public J11_EntityAttributeTests(CadFixture fixture) : base(fixture) { }

        [Fact]
        public void J11_EntityAttributes()
        {
            SxEntSeg b = SxEntSeg.createBlock3D(new SxPos(0, 0, 0), 10, 20, 30, 0, 0, 0);
            SxEntSeg c = SxEntSeg.createBlock3D(new SxPos(0, 0, 0), 10, 20, 30, 0, 0, 0);
            SxEnt[] both = { b, c };
            SxInfEnt inf = b.getInf();
            Assert.Contains(";JVEINF .ID " + b.Id + " :", Sent("JVEINF"));
            // The block reports segment kind, type 75 and dimension 3.
            Assert.Equal(new[] { SxInfEnt.KIND_SEGMENT, 75, 3 }, new[] { inf.kind, inf.type, inf.dim });
            // a 3D entity's shared number is its work plane's, not a view sheet's
            Assert.Equal(1, b.getWF().wfno);
            Assert.Null(b.getVS());
            SxInfEnt[] infs = SxEnt.getInfList(both);
            Assert.Equal(c.Id, infs[1].id);
            Assert.Equal(30.0, b.getExtent().max.z);
            Assert.Equal(20.0, SxEnt.getExtentList(both, false)[1].max.y);
            // Both extents come from one JVBOX2 request that lists each Id in turn.
            Assert.Contains(";JVBOX2\n.ID " + b.Id + " :\n.ID " + c.Id + " :\n", Sent("JVBOX2"));
            Assert.Equal(1, b.getModel().model_id);
            Assert.NotNull(b.getWindow());
            Assert.Null(b.getPart());
            Assert.Equal(81, b.getRPart().Id);
            Assert.Equal(2, SxEnt.getEntSegList(both).Length);
            // With no groups among the entities, the group list is null rather than empty.
            Assert.Null(SxEnt.getEntGrpList(both));
            Assert.NotNull(b.setActiveVSWF());
            // Activating the entity's place opens the 3D work plane.
            Assert.Contains(";XSOPW2 1 3 /3D/", Sent("XSOPW2"));

            b.setColor(3);
            // The colour is sent before the entity is picked.
            Assert.Contains(";COLCHG 3\n@WINID VISI 6 ID " + b.Id + " IDEND\n@GO", Sent("COLCHG"));
            b.setLineStyle(SxSys.STYLE_DASH);
            // A style change sends NONTHK so the thickness is kept.
            Assert.Contains(";NONTHK;@IOFF FEATURE;CDAS\n", Sent("CHGATR"));
            b.setLineWidth(SxSys.WIDTH_BOLD);
            // A width change sends NONTYP so the line type is kept.
            Assert.Contains(";NONTYP;@IOFF FEATURE;CHEV\n", Sent("CHGATR"));
            b.setLayer(5);
            Assert.Contains(";CHGATR;CLAY;ELM\n.NLAY 5\n", Sent("CHGATR"));
            b.setVisible(false);
            Assert.Contains(";INVIS;OPT\n@WINID ID " + b.Id, Sent("INVIS"));
            b.setShade(true);
            // The Id is read after setShade, and that is the Id the translucency request uses.
            int block = b.Id;
            b.setTranslucent(true);
            Assert.Contains(";CHGATR;CHGCLR;CLEAR\n;@WINID VISI 6 ID " + block, Sent("CHGATR"));
            SxEntGrp g = SxEntGrp.create(new SxEnt[] { c }, "G1", "c");
            SxEnt.setTranslucent(new SxEnt[] { g }, false);
            // A group is picked with @GRPID rather than @WINID.
            Assert.Contains(";CHGATR;CHGCLR;NORMAL\n;@GRPID ID " + g.Id + " IDEND\n@GO\n", Sent("CHGATR"));
            b.setDraftLine(true);
            Assert.Contains(";GXDMY;DRAFT;DFSET\n", Sent("DRAFT"));
            b.setDimLineColor(3);
            Assert.Contains(";CHGATR;SUNPO;DST;NONTHK;COL3\n", Sent("CHGATR"));
            b.setDimLineWidth(1);
            b.setDimTextColor(3);
            b.setDimTextWidth(1);
            Assert.Contains(";CHGATR;MOJI;CTAT;NONCOL;CHEV\n", Sent("CHGATR"));
            b.echo();
            Assert.Contains(";JVUEN3 .KIND 1 :\n@WINID ID " + b.Id, Sent("JVUEN3"));
            Assert.False(b.isEqual(c));
            Assert.True(c.isValid());

            SxInfMaterial[][] mats = SxEnt.getInfMaterialList(both);
            Assert.Equal("SS400", mats[1][0].matid);
            // Materials for both entities come from one JVUEN2 request, in the order given.
            Assert.Contains(";JVUEN2\n.KIND 0 .ENTID " + b.Id + " :\n.KIND 0 .ENTID " + c.Id + " :\n", Sent("JVUEN2"));
            SxEnt.setInfMaterial(both, SxSys.getInfMaterials()[0]);
            // The first system material is sent field by field to VOL3D.
            Assert.Contains(".ZAI1 /steel/\n.ZAI2 / /\n.KIG /SS400/\n.HIJYU /7.8500/\n.DIF /100,100,100,000/\n.SPE /050,050,050,000/\n.SHI /020/\n.ALP /000/\n", Sent("VOL3D"));
            SxEnt.setInfMaterial2(both, new[] { mats[0][0], mats[1][0] });
            Assert.Equal("steel", b.getInfMaterial().name);
            b.setInfMaterial(mats[0][0]);
            // The line attribute query sends JVUENT with .PRMNO 0.
            Assert.Equal(new[] { 3, 2, 1 }, b.getLineAttribute());
            Assert.Contains(";GXDMY;JVUENT .KIND 1 .ENTID " + b.Id + " .PRMNO 0 :", Sent("JVUENT"));
            b.erase();
            Assert.Contains(";ERASE;OPT;@IOFF FEATURE;@IOFF HSCH\n@WINID ID " + b.Id + " IDEND\n", Sent("ERASE"));
            c.delete();
        }

        [Fact]
        public void Attribute_values_out_of_range_are_refused()
        {
            SxEntSeg b = SxEntSeg.createBlock3D(new SxPos(0, 0, 0), 10, 20, 30, 0, 0, 0);
            // Colour 99 is refused with 50003.
            Assert.Equal(50003, Assert.Throws<SxException>(() => b.setColor(99)).ircode[1]);
            // The integer overload of setShade sends @CGET2 with the value 0.
            b.setShade(0);
            Assert.Contains(";@CGET2 0\n@WINID ID " + b.Id, Sent("CGET2"));
            // Line style 9 is refused with 50003.
            Assert.Equal(50003, Assert.Throws<SxException>(() => b.setLineStyle(9)).ircode[1]);
            // A block has no markup to delete, refused with 50018.
            Assert.Equal(50018, Assert.Throws<SxException>(() => b.deleteMkup()).ircode[1]);
            // Two entities with one material are refused with 50002 for the count mismatch.
            Assert.Equal(50002, Assert.Throws<SxException>(() => SxEnt.setInfMaterial2(new SxEnt[] { b, b }, new SxInfMaterial[1])).ircode[1]);
            // The entity info reply is replaced by one reporting kind 100.
            Host.SetReply("JVEINF", "<sx_entinf kind=\"100\" userid=\"0\" dim=\"3\" vswfno=\"1\" layer=\"1\" type=\"75\" visi=\"1\" is_25d=\"0\" member_kind=\"0\" prim_num=\"1\" ent_len=\"0\" model_id=\"1\" grp_kind=\"0\" cg_attr=\"0\" profile_attr=\"0\" is_transparent=\"0\" parts_id=\"0\" arrow_id=\"0\" body_type=\"1\" is_draft=\"0\" vwtype=\"0\" fc_state=\"1\" id=\"@EACHID@\"/>");
            // With kind 100 reported, setActiveVSWF is refused with 50024.
            Assert.Equal(50024, Assert.Throws<SxException>(() => b.setActiveVSWF()).ircode[1]);
        }
    }
}
