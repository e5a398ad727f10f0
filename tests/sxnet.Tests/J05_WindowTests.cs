/*
 * Drives one window through the window API: queries, activation, moving, resizing, zooming,
 * panning, view changes, status changes, coordinate conversion, assembly-plane settings, closing
 * and deleting. After each call, Assert.Contains looks for a fragment in the text that Sent
 * returns for that command keyword. The second test checks refusals through the code in ircode[1]
 * of the thrown SxException. It also replaces the JVGPIF reply through Host.SetReply to reach a
 * refusal that depends on the window's reported state.
 */
using Xunit;

namespace sxnet.Tests
{
    public class J05_WindowTests : CadTest
    {
        public J05_WindowTests(CadFixture fixture) : base(fixture) { }

        [Fact]
        public void J5_Windows()
        {
            SxWindow w = SxWindow.getActive();
            Assert.Equal(1, w.pdno);
            Assert.Single(SxWindow.getWindowList());
            // Index 1 is the second corner of the rectangle that getMDIRect returns.
            Assert.Equal(768, SxWindow.getMDIRect()[1].y);
            SxInfWindow inf = w.getInf();
            Assert.Contains(";JVGPIF .PDNO 1 :", Sent("JVGPIF"));
            // the drawing area is reported one unit in at its minimum and two at its maximum
            Assert.Equal(new[] { 1, 798, 1024 }, new[] { inf.pmin.x, inf.pmax.x, inf.mdi_pmax.x });
            Assert.Equal(new[] { 1, 1 }, new[] { inf.wf.wfno, inf.vs.vsno });

            w.setActive();
            Assert.Contains(";WKSCR1 1;", Sent("WKSCR1"));
            Assert.Equal(1, w.create().pdno);
            // Creating the window sends JVGPSV, then XSOPN2 with a hit position.
            Assert.Contains(";JVGPSV .PDNO 1 .SCX 796 .SCY 596 :", Sent("JVGPSV"));
            Assert.Contains(";@XSOPN2\n;@HIT S 1 X 25.00000000 Y 50.00000000 Z 0.00000000 ,", Sent("XSOPN2"));
            w.move(new SxPosMDI(10, 20));
            Assert.Contains("@XSMOVE 1 10 20", Sent("XSMOVE"));
            w.resize(new SxPosMDI(10, 20), 300, 200);
            // The resize request carries both corners, each being the position plus the size: 10 +
            // 300 = 310 and 20 + 200 = 220.
            Assert.Contains("@XSUPDT 1 10 20 310 220", Sent("XSUPDT"));
            w.zoom(2.0);
            // A whole zoom factor is written without decimals, so 2.0 is sent as "2".
            Assert.Contains("@ZOOM 2\n", Sent("ZOOM"));
            w.zoom(new SxPos(0, 0, 0), new SxPos(10, 10, 0));
            // Only the box zoom's second corner is matched here, written with eight decimals.
            Assert.Contains("S 1 X 10.00000000 Y 10.00000000  Z 0.00000000,", Sent("ZOOM"));
            w.zoomful();
            Assert.Contains(";@WZOMFUL 1", Sent("WZOMFUL"));
            w.pan(new SxPos(5, 5, 0));
            Assert.Contains("@PANHIT S 1 X 5.00000000", Sent("PANHIT"));
            w.rotate(new SxVec(0, 0, 1), new SxVec(1, 0, 0));
            Assert.Contains("@RMSET /1/ /1.000000000000000/", Sent("RMSET"));
            w.setSysView(SxWindow.VIEW_BACK);
            Assert.Contains(";@SVIWRE 1", Sent("SVIWRE"));
            w.setUserView(3);
            Assert.Contains(";@USRVW3 1", Sent("USRVW3"));
            w.setVS(SxModel.getActive().getGlobalVS());
            // A view sheet is named with .SXDIM 2 and a work plane with .SXDIM 3. Both go through
            // JVUVW with view number 1.
            Assert.Contains(";JVUVW .KIND 8 .SXDIM 2 .MODEL 1 .VWNO 1 .NUM0 1 :", Sent("JVUVW"));
            w.setWF(SxModel.getActive().getGlobalWF());
            Assert.Contains(".SXDIM 3 .MODEL 1 .VWNO 1 .NUM0 1 :", Sent("JVUVW"));
            w.setStatus(SxWindow.STATUS_MAX);
            Assert.Contains("@XSMAX 1;", Sent("XSMAX"));
            w.setStatus(SxWindow.STATUS_NORMAL);
            Assert.Contains("@XSICON 1;", Sent("XSICON"));
            Assert.Equal(1.0, w.getMatrix().vec[2].z);
            // Converting a window position to virtual coordinates and a virtual position to window
            // coordinates are separate queries.
            Assert.Equal(50.0, w.getCoordVirtual(new SxPosWindow(320, 240)).y);
            Assert.Equal(240, w.getCoordWindow(new SxPos(1, 2, 3)).y);
            // The virtual position passed to getCoordWindow is sent with six decimals.
            Assert.Contains(".VIRX 1.000000 .VIRY 2.000000 .VIRZ 3.000000 :", Sent("JVGPVS"));

            SxAsmPlane plane = w.getActiveAsmPlane();
            Assert.Equal(1, plane.plane_no);
            Assert.Single(w.getAsmPlaneList(true));
            Assert.Contains(";JVGVAL .PDNO 1 .AMODE 1 :", Sent("JVGVAL"));
            Assert.Equal(SxAsmPlane.STATUS_VISIBLE, w.getStatusAsmPlane(plane));
            // The array overload returns one status per plane passed in, here a single element.
            Assert.Equal(new[] { SxAsmPlane.STATUS_VISIBLE }, w.getStatusAsmPlane(new[] { plane }));
            w.setVisibleAsmPlane(plane, false);
            // Hiding a plane names the window number and the sheet name !XY.
            Assert.Contains(";PLNINV 1 /!XY/", Sent("PLNINV"));
            w.setActiveAsmPlane(plane);
            Assert.Contains(";PLNAVW 1 1", Sent("PLNAVW"));
            w.setInvisibleExcAsmPlane(plane);
            Assert.Contains(";PLNEXC 1 /!XY/", Sent("PLNEXC"));
            w.close(false);
            // close(false) sends WKSCR1, CLOSE and CLS as one command string. delete is called
            // only after the window is closed.
            Assert.Contains(";WKSCR1 1 ;CLOSE ;CLS", Sent("WKSCR1"));
            w.delete();
        }

        [Fact]
        public void Window_values_out_of_range_are_refused()
        {
            SxWindow w = SxWindow.getActive();
            // 2.0 was accepted above, but 1000.0 is refused before any zoom takes effect, with
            // 50003 in ircode[1].
            Assert.Equal(50003, Assert.Throws<SxException>(() => w.zoom(1000.0)).ircode[1]);
            Assert.Equal(50003, Assert.Throws<SxException>(() => w.setUserView(5)).ircode[1]);
            Assert.Equal(50003, Assert.Throws<SxException>(() => w.setStatus(7)).ircode[1]);
            // The window info reply is replaced by one that reports wfno 0.
            Host.SetReply("JVGPIF", "<sx_inf_pd is_base=\"1\" model_id=\"1\" vsno=\"1\" vstype=\"1\" wfno=\"0\" wftype=\"0\" status=\"0\" xmin=\"0\" ymin=\"0\" xmax=\"8\" ymax=\"6\" mdi_xmin=\"0\" mdi_ymin=\"0\" mdi_xmax=\"8\" mdi_ymax=\"6\"/>");
            // With that reply in place, setting an active assembly plane is refused with 50009.
            Assert.Equal(50009, Assert.Throws<SxException>(() => w.setActiveAsmPlane(SxAsmPlane.getActive())).ircode[1]);
        }
    }
}
