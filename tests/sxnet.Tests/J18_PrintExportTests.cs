/*
 * Checks plotter listing, print-area handling, printing and model export, following each call with
 * a check of the command text sent for it. Plotter and area objects read in early steps are passed
 * back into later print and delete calls. The second test covers the ircode[1] raised when no
 * plotter is given or found and when an area number does not exist.
 */
using Xunit;

namespace sxnet.Tests
{
    public class J18_PrintExportTests : CadTest
    {
        public J18_PrintExportTests(CadFixture fixture) : base(fixture) { }

        [Fact]
        public void J18_PrintPlotAndExport()
        {
            SxInfPlot[] plotters = SxInfPlot.getInfPlotList();
            Assert.Contains(";JVPLOT", Sent("JVPLOT"));
            Assert.Equal(new[] { "Plotter A", "Plotter B" }, new[] { plotters[0].name, plotters[1].name });
            Assert.Equal("1", SxInfPlot.getInfDefPlot().no);
            SxModel m = SxModel.getActive();
            SxInfPrint[] areas = m.getInfPrintList();
            Assert.Contains(";JVGDIL .MODEL 1 :", Sent("JVGDIL"));
            Assert.Equal(new object[] { "A3", false, 420.0 }, new object[] { areas[0].size, areas[0].vertical, areas[0].dinfo[0] });
            // Area 2 is written zero-padded as .AREA /02/ with a selection count of 01, and the
            // second plotter yields .PLOTNO /2/.
            m.print(2, plotters[1]);
            Assert.Contains(";PLOT3;OUT;AREA;LST\n.SELCNT /01/\n.AREA /02/\n", Sent("PLOT3"));
            Assert.Contains(".PLOTNO /2/\n", Sent("PLOT3"));
            m.print(areas[0]);
            m.print();
            Assert.NotNull(m.setInfPrint(new SxPos(0, 0, 0), "A3", "A3", false, 1, 420, 297));
            Assert.Contains(".PSIZE /A3 Si/\n.PSIZX /420.000000    /\n.PSIZY /297.000000    /\n.SCALE /1.000000       /\n", Sent("PLOT3"));
            Assert.NotNull(m.setInfPrint(new SxPos(0, 0, 0), new SxPos(420, 297, 0), "A3", 1, 420, 297));
            // the frame's extent is the same whichever corner comes first
            m.setInfPrint(new SxPos(400, 200, 0), new SxPos(0, 0, 0), "A3", 0, 0, 0);
            Assert.Contains(".PSIZX /420.000000    /\n.PSIZY /297.000000    /\n.SCALE /1.050000       /\n", Sent("PLOT3"));
            // Both listed areas are passed, so the count is 02, followed by one .AREA line per
            // area.
            m.deleteInfPrint(areas);
            Assert.Contains(";PLOT3;INF;DEL;LST\n.SELCNT /02/\n.AREA /01/\n.AREA /02/\n", Sent("PLOT3"));
            m.export("/data/out", "base", SxOptExport.FILE_TYPE_DXF);
            Assert.Contains(";GXDMY;CNVDRW;EXPORT\n.FILEx /base/\n.DIRx //data/out/\n.FILTYP /dxf /\n", Sent("CNVDRW"));
            SxOptExport ps = new SxOptExport();
            ps.file_type = SxOptExport.FILE_TYPE_PS;
            // The PS file type goes through PSTRAN with an .x_t file name instead of the CNVDRW
            // export used for DXF.
            m.export("/data/out", "base", ps);
            Assert.Contains(".FNAME /base.x_t/\n.DIRx //data/out/\n.FORMAT /X_T     /\n", Sent("PSTRAN"));
            new SxFileModel("/data/models/base.icd").print(plotters[0], "");
            Assert.Contains(";GXDMY;PLOT3;OUT;PSAV\n.KANRI /0/\n.DIRx //data/models/\n", Sent("PLOT3"));
        }

        [Fact]
        public void Printing_needs_a_plotter_and_an_area_number()
        {
            Assert.Equal(50022, Assert.Throws<SxException>(() => new SxFileModel("/data/models/base.icd").print(null, "")).ircode[1]);
            // Area 17 is not among the model's print areas, so 50003 is raised.
            Assert.Equal(50003, Assert.Throws<SxException>(() => SxModel.getActive().print(17)).ircode[1]);
            // With an empty JVPLOT reply no plotter is found, so even area 1 fails with 50022.
            Host.SetReply("JVPLOT", "");
            Assert.Equal(50022, Assert.Throws<SxException>(() => SxModel.getActive().print(1)).ircode[1]);
        }
    }
}
