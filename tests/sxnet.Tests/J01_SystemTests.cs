/*
 * Tests SxSys system calls against the in-process CadHost. Each test checks the exact text the
 * library sent, found with Sent(code), and the values the library parsed from the reply kept for
 * that command code. It also covers how the port's sign sets the license line, how an error reply
 * becomes an SxException, and what init throws when nothing listens.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace sxnet.Tests
{
    public class J01_SystemTests : CadTest
    {
        /// <summary>
        /// The base constructor clears set replies, reconnects with SxSys.init and then clears
        /// requests, so each test sees only its own requests.
        /// </summary>
        public J01_SystemTests(CadFixture fixture) : base(fixture) { }

        [Fact]
        public void J1_ConnectAndReadState()
        {
            SxInfSys sys = SxSys.getInf();
            // getInf sends JVGSIF followed by the GXDMY dummy command; the expected values below
            // come from the JVGSIF reply file.
            Assert.Contains(";JVGSIF;GXDMY;@JVEND", Sent("JVGSIF"));
            Assert.Equal(800, sys.version);
            Assert.Equal("/opt/cad", sys.path);
            Assert.Equal(1, sys.active_layer);
            Assert.Equal(1, sys.active_window.pdno);
            Assert.Equal(1, sys.active_model.model_id);
            Assert.Equal(1, sys.active_vs.vsno);
            Assert.Equal(1, sys.active_wf.wfno);
            Assert.Equal(new[] { 1, 3 }, new[] { sys.pen_color, sys.pen_width });
            Assert.Equal(1.0, sys.cs.zvec.z);

            SxSys.command(";LINE;ABC", false);
            string cmd = Sent("LINE");
            // COMMAND mode with ret_ent=OFF, ending in ;@JVEND and SxMsg_End, the marker CadHost
            // waits for before it answers.
            Assert.Contains("mode=COMMAND\nret_ent=OFF\n;LINE;ABC\n;@JVEND\nSxMsg_End", cmd);

            Assert.Equal("LINE", SxSys.getCommand());
            // getCommand and clearUndo both use JVUSYS, told apart by .KIND 2 and .KIND 3; Sent
            // returns the latest, so the second check sees clearUndo.
            Assert.Contains(";JVUSYS .KIND 2 :", Sent("JVUSYS"));
            SxSys.clearUndo();
            Assert.Contains(";JVUSYS .KIND 3 :", Sent("JVUSYS"));
            SxSys.setComMode("SYSE_COM_PROC", false);
            SxSys.cancel();
        }

        [Fact]
        public void Port_sign_carries_the_license_flag()
        {
            // A negative port makes each request start with license=OFF; calling init again with
            // the positive port switches it back to ON.
            SxSys.init(-Host.Port, false);
            SxSys.getInf();
            Assert.StartsWith("license=OFF\n", Sent("JVGSIF"));
            SxSys.init(Host.Port, false);
            SxSys.getInf();
            Assert.StartsWith("license=ON\n", Sent("JVGSIF"));
        }

        [Fact]
        public void Command_sends_long_input_as_macro_and_merges_continued_keywords()
        {
            SxSys.command(new[] { ";NOTE", ".COMMENT1 /ab /", ".COMMENT2 /cd  /", "@GO", "X", "Y" }, false);
            string cmd = Sent("NOTE");
            Assert.Contains("mode=MACRO\n", cmd);
            // The two COMMENT keywords are expected merged into a single .COMMENTx line holding
            // "ab cd".
            Assert.Contains("\n.COMMENTx /ab cd/\n@GO\n", cmd);
        }

        [Fact]
        public void Error_reply_becomes_SxException_and_is_logged()
        {
            // The log file's contents are checked only when MONO_IOMAP is "all" and the temp
            // variable is set.
            string log = Path.Combine(Environment.GetEnvironmentVariable("temp") ?? Path.GetTempPath(), "sxnet.log");
            Host.SetReply("JVGSIF", "<sx_err ir0=\"8\" ir1=\"4321\" ir2=\"7\">first line\nNo active model</sx_err>");
            SxException e = Assert.Throws<SxException>(() => SxSys.getInf());
            Assert.Equal(new[] { 8, 4321, 7 }, e.ircode);
            // ircode takes ir0, ir1 and ir2 in order, and Message is the text's last line, not its
            // first.
            Assert.Equal("No active model", e.Message);
            if (Environment.GetEnvironmentVariable("MONO_IOMAP") == "all" && Environment.GetEnvironmentVariable("temp") != null)
                Assert.Contains("No active model", File.ReadAllText(log));
        }

        [Fact]
        public void CreateException_takes_the_table_entry_and_falls_back_to_unknown()
        {
            SxException e = SxException.createException(SxError.UN_AUTHORIZED_GV);
            Assert.Equal(new[] { 8, 50027, 0 }, e.ircode);
            Assert.Equal("Cannot process the global view. ", e.Message);
            // Code 99 is not in the table, so it falls back to [8, 50000, 0].
            Assert.Equal(new[] { 8, 50000, 0 }, SxException.createException(99).ircode);
        }

        [Fact]
        public void Init_without_a_CAD_throws_the_socket_error()
        {
            // Binding to port 0 and stopping at once yields a port with no listener, so init fails
            // with SocketException rather than SxException.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            Assert.Throws<SocketException>(() => SxSys.init(port, false));
        }
    }
}
