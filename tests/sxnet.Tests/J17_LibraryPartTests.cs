/*
 * Exercises the library-file classes for parts, symbols and machine parts. Each step calls one API
 * method, then checks either its return type or value or the command text the host received, which
 * is read back through Sent by command name. FilesAre rewrites the canned JVFILE reply, so the
 * file kind has to be set before building an object whose constructor or open call inspects that
 * kind. The second test checks the ircode[1] value raised by each rejected file, pattern or value
 * array.
 */
using System;
using System.IO;
using Xunit;

namespace sxnet.Tests
{
    public class J17_LibraryPartTests : CadTest
    {
        /// <summary>
        /// Origin used as the placement point for every open call here except the symbol, which is
        /// placed at (1,2,0).
        /// </summary>
        static readonly SxPos O = new SxPos(0, 0, 0);

        public J17_LibraryPartTests(CadFixture fixture) : base(fixture) { }

        /// <summary>The stand-in reports every file as being of this type (SxInfFile.type).</summary>
        void FilesAre(int type)
        {
            // Reads the JVFILE reply file beside the test binaries and swaps its type="2"
            // attribute for the requested number, so every later file query sees that type until
            // FilesAre is called again.
            Host.SetReply("JVFILE", File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "replies", "JVFILE.xml"))
                .Replace("type=\"2\"", "type=\"" + type + "\""));
        }

        [Fact]
        public void J17_LibraryPartsAndSymbols()
        {
            Assert.Equal("/opt/cad/template", SxFilePart.getPartDir(1));
            Assert.Contains(";JVGDIR .NAME PART1 :", Sent("JVGDIR"));
            SxFilePart part = new SxFilePart("/data/parts", "bolt.icd");
            // The angle is given in degrees here: 90 is sent as 1.570796326795 (π/2) in the ANGZ
            // field checked two lines below.
            Assert.IsType<SxEntPart>(part.open(SxFilePart.MODE_PART, O, 0, 0, 90, true));
            Assert.Contains(";LOD\n.FILE /bolt/\n.PASSWD /        /\n.DIRx //data/parts/\n:\n", Sent("PLNDIM"));
            Assert.Contains(".ANGX /0.000000000000/ .ANGY /0.000000000000/ .ANGZ /1.570796326795/", Sent("PLNDIM"));
            Assert.IsType<SxEntGrp>(part.openRad(SxFilePart.MODE_GRP, O, 0, 0, 1.0, false));
            FilesAre(SxInfFile.TYPE_2DPART);
            SxFilePart part2d = new SxFilePart("/data/parts", "bolt2d.icd");
            // Scale 2 and angle π/6 radians show up in the BLOAD text as .SCL 2 and .ANG 30
            // degrees.
            Assert.IsType<SxEntRPart>(part2d.open2DRad(SxFilePart.MODE_RPART, O, 2, Math.PI / 6, true));
            Assert.Contains(".LKSMOD /0/\n:\n@HIT X 0.00000000 Y 0.00000000 Z 0.00000000 ,\n.SCL 2.00000000 .ANG 30.00000000 :", Sent("BLOAD"));

            Assert.Equal("/opt/cad/template", SxFileSymbol.getSymbolDir(1));
            FilesAre(SxInfFile.TYPE_2DSYMBOL);
            SxFileSymbol symbol = new SxFileSymbol("/data/symbols", "arrow.sym");
            // openRad takes its angle in radians, and the returned segment's Type identifies it as
            // a symbol.
            Assert.Equal(SxEntSeg.SEGTYPE_SYM, symbol.openRad(new SxPos(1, 2, 0), 5, Math.PI / 2).Type);
            Assert.Contains(";SLOAD;LOD", Sent("SLOAD"));

            // The machine-part constructor sends JVGMPI for its directory and file name, so the
            // file type must already be set.
            FilesAre(SxFileMachinePart.FILE_TYPE.MACHINE_PART_3);
            SxFileMachinePart mp = new SxFileMachinePart("/data/mparts", "bolt.csv");
            Assert.Contains(";JVGMPI\n//data/mparts/\n.FNAME /bolt.csv/\n.YOBI / / :\n", Sent("JVGMPI"));
            Assert.Equal("/opt/cad/template", SxFileMachinePart.getDirJis());
            Assert.Equal("/opt/cad/template", SxFileMachinePart.getDirUser());
            Assert.Equal(new[] { "M6", "M8" }, mp.getPatternNames());
            Assert.Equal(new[] { "D", "L" }, mp.getVarNames());
            // The empty string means D has no equation, while L at index 1 is defined as D*2.
            Assert.Equal(new[] { "", "D*2" }, mp.getVarEquations());
            Assert.Equal(1, mp.getVarIndex("L"));
            Assert.Equal(new[] { 8.0, 25.0 }, mp.getVarValues("M8"));
            // a variable defined by an equation keeps its value
            mp.setVarValues("M8", new double[] { 10, 30 });
            // D takes the new value 10, but L keeps 25 rather than taking the passed 30.
            Assert.Equal(new[] { 10.0, 25.0 }, mp.getVarValues("M8"));
            Assert.IsType<SxEntPart>(mp.open(SxFileMachinePart.MODE_PART, "M8", O, 0, 0, 0, true));
            // The pattern name M8 is sent lowercased as m8 in ZUMEN but unchanged in YOBI.
            Assert.Contains(".ZUMEN /m8/\n.DIRx //data/mparts/\n", Sent("PLNDIM"));
            Assert.Contains(".YOBI /M8/ :\n", Sent("PLNDIM"));
            Assert.NotNull(mp.openRad(SxFileMachinePart.MODE_PART, "M6", O, 0, 0, 0, true));
            Assert.IsType<SxEntRPart>(mp.open2D(SxFileMachinePart.MODE_PART, "M8", O, 0, true, false, false));
            // The D value of 10 set earlier is carried into this later 2D open command.
            Assert.Contains(".YOBI /M8/ :\n.PARAM /D/ .ATAI /10.0000/ :\n", Sent("BLOAD"));
            Assert.NotNull(mp.open2DRad(SxFileMachinePart.MODE_PART, "M8", O, 0, true, true, false));
        }

        [Fact]
        public void Library_files_are_checked()
        {
            // A .icd model file is refused at construction as a symbol (50013) and as a machine
            // part (50011), but a part object builds and fails only on open2D.
            Assert.Equal(50013, Assert.Throws<SxException>(() => new SxFileSymbol("/data/models", "base.icd")).ircode[1]);
            Assert.Equal(50011, Assert.Throws<SxException>(() => new SxFilePart("/data/models", "base.icd").open2D(SxFilePart.MODE_RPART, O, 1, 0, true)).ircode[1]);
            Assert.Equal(50011, Assert.Throws<SxException>(() => new SxFileMachinePart("/data/models", "base.icd")).ircode[1]);
            FilesAre(SxFileMachinePart.FILE_TYPE.MACHINE_PART_3);
            SxFileMachinePart mp = new SxFileMachinePart("/data/mparts", "bolt.csv");
            // An unknown pattern makes getVarValues return null, while open with the same name
            // throws 50003.
            Assert.Null(mp.getVarValues("M99"));
            Assert.Equal(50003, Assert.Throws<SxException>(() => mp.open(SxFileMachinePart.MODE_PART, "M99", O, 0, 0, 0, true)).ircode[1]);
            // The pattern has two variables, so a one-value array gives 50002, and an unknown
            // pattern gives 50003 even when the length is right.
            Assert.Equal(50002, Assert.Throws<SxException>(() => mp.setVarValues("M8", new double[] { 1 })).ircode[1]);
            Assert.Equal(50003, Assert.Throws<SxException>(() => mp.setVarValues("M99", new double[] { 1, 2 })).ircode[1]);
        }
    }
}
