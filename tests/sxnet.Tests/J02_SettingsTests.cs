/*
 * Tests the SxSys setting and query calls against CadHost. Setters are checked by the exact
 * request text they send: number formats, slash doubling in names, and which layers or colors go
 * into ADD and DEL lists. Getters are checked against values parsed from the reply files, and a
 * read object is set back to check round trips. Two further tests cover values refused with
 * SxException and a viewer that refuses settings but accepts markup attributes.
 */
using System;
using System.Linq;
using Xunit;

namespace sxnet.Tests
{
    public class J02_SettingsTests : CadTest
    {
        public J02_SettingsTests(CadFixture fixture) : base(fixture) { }

        [Fact]
        public void J2_SystemSettings()
        {
            SxSys.setLayer(7);
            Assert.Contains(";@INPCLS 7\n", Sent("INPCLS"));
            // The layer number goes out zero-padded to three digits (005), and the slash in "a/b"
            // is doubled to "a//b".
            SxSys.setLayerName(5, "a/b");
            Assert.Contains("..LYR001 /005 a//b/", Sent("LYRNAM"));
            SxSys.setPenColor(5);
            Assert.Contains(";@CL05", Sent("CL05"));
            SxSys.setPenStyle(SxSys.STYLE_DASH);
            Assert.Contains(";@DAS", Sent("DAS"));
            SxSys.setPenWidth(SxSys.WIDTH_BOLD);
            Assert.Contains(";@HEV", Sent("HEV"));
            SxSys.setScale(0.333333333);
            // 0.333333333 is sent rounded to six decimals.
            Assert.Contains(";@VSCALE 0.333333\n", Sent("VSCALE"));
            SxSys.setGrid(5);
            Assert.Contains(";@IW 5;@JON", Sent("IW"));
            SxSys.setDispLayer(new[] { 3, 300, 4 }, false);
            // Of 3, 300 and 4, only 3 and 4 reach the request, in the same DEL list for both
            // ECHCLS and ACTCLS.
            Assert.Contains("@ECHCLS DEL 3 4 @GO\n@ACTCLS DEL 3 4 @GO\n", Sent("ECHCLS"));
            SxSys.setCoordStatus(true);
            Assert.Contains(";@AXSMON", Sent("AXSMON"));
            SxSys.setCoord(null);
            // A null coordinate system sends AXSDEL, answered with .MSG /OK/.
            Assert.Contains("@AXSDEL\n.MSG /OK/", Sent("AXSDEL"));
            SxSys.setDim(true);
            Assert.Contains(";DIMSW1 @GO", Sent("DIMSW1"));

            SxInfLayer[] layers = SxSys.getInfLayer();
            Assert.Equal(new[] { "outline", "hidden" }, new[] { layers[0].name, layers[1].name });
            Assert.False(layers[1].is_disp);
            Assert.Equal(new[] { false, true, true, false, true }, SxSys.getDispLayer().Take(5));
            Assert.Contains(";JVGMSK .KIND 0 :", Sent("JVGMSK"));
            Assert.True(SxSys.getSearchLayer()[2]);
            Assert.Equal("SS400", SxSys.getInfMaterials()[0].matid);

            SxDraftAtr atr = SxSys.getDraftAtr();
            Assert.Equal(3, atr.general.color);
            Assert.Equal(3.5, atr.word.dim_word3.height);
            Assert.Equal(10.0, atr.balloon.diameter);
            Assert.Equal("Gothic", atr.appdim.cutline_word.font_name);
            // Changing one field of the attributes read and setting them back sends only the
            // expected ..DIMCLR /6/ inside ATRDIM.
            atr.general.color = 6;
            SxSys.setDraftAtr(atr);
            Assert.Contains("..DIMCLR /6/", Sent("ATRDIM"));

            SxInfSearchEntType types = SxSys.getSearchEntType();
            Assert.True(types.draw.point && types.draw.line && types.draw.circle && !types.draw.arc);
            Assert.True(types.draw.refer_vs);
            Assert.True(types.draft.length_dim);
            SxSys.setSearchEntType(SxSys.SEARCH_ENT_TYPE_SOLID, false);
            // With the SOLID constant and false the request holds SCAN DEL #ROT; the object read
            // earlier is then set back whole.
            Assert.Contains("@SCAN DEL #ROT", Sent("SCAN"));
            SxSys.setSearchEntType(types);

            SxInfSearchColor colors = SxSys.getSearchColor();
            Assert.True(colors.status[2] && !colors.status[3]);
            SxSys.setSearchColor(colors);
            // Splitting on ret_ent=ON and taking the rest starts the check at the first SCAN line.
            // status index n maps to color Cnn: index 2 is true and goes into ADD as C02, index 3
            // is false and goes into DEL as C03.
            Assert.StartsWith("@SCAN ADD C01 C02 C04 @GO \n@SCAN DEL C03 ", Sent("SCAN").Split(new[] { "ret_ent=ON\n" }, StringSplitOptions.None)[1]);
            Assert.True(SxSys.getSearchLineStyle().status[3]);
            Assert.True(SxSys.getSearchLineWidth().status[2]);

            Assert.Equal(4, SxSys.getInfNumParts()[0].n_parts1);
            // getInfNumParts with no arguments sends ALLVW, while getInfNumBalloons(false) sends
            // ACTVW.
            Assert.Contains(";@BCOUNT ALLVW", Sent("BCOUNT"));
            Assert.Equal(3, SxSys.getInfNumBalloons(false)[0].n_balloons);
            Assert.Contains(";@BALCNT ACTVW", Sent("BALCNT"));
            Assert.Equal(12, SxSys.getInfNumEnts(false, true)[0].n_ent);
            Assert.Contains(";@EALCNT", Sent("EALCNT"));
        }

        [Fact]
        public void Checked_settings_refuse_bad_values()
        {
            // Each refusal is checked only by its ircode: [8, 50003, 0] for grid 1000, and 50000 +
            // 34 for these markup values.
            Assert.Equal(new[] { 8, 50003, 0 }, Assert.Throws<SxException>(() => SxSys.setGrid(1000)).ircode);
            Assert.Equal(new[] { 8, 50000 + 34, 0 }, Assert.Throws<SxException>(() => SxSys.setMkupDraftAtr(3, 1, 1)).ircode);
            SxSys.setDispLayer(new[] { 0, 256 }, true);
            // With true, the list 0 and 256 produces no ECHCLS request at all.
            Assert.DoesNotContain(Host.Requests, r => r.Contains("ECHCLS"));
        }

        [Fact]
        public void Viewer_refuses_settings_and_allows_markup_attributes()
        {
            // InViewer sets the JVISV reply to 1 and resets the cached is_viewer flag, so the
            // library asks again. setLayerName is then refused with 50033, while setMkupDraftAtr
            // still sends ATRDIM.
            InViewer(() => {
                Assert.Equal(new[] { 8, 50033, 0 }, Assert.Throws<SxException>(() => SxSys.setLayerName(1, "x")).ircode);
                SxSys.setMkupDraftAtr(2.5, 0.7, 0.1);
                Assert.Contains(";@ATRDIM", Sent("ATRDIM"));
            });
        }
    }
}
