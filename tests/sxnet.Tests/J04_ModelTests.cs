/*
 * Tests model handling through SxModel and model files through SxFileModel. Each call is checked
 * by the exact request it sends (file name without extension, doubled slashes in folders,
 * passwords padded to eight characters) and by the values parsed from the reply files. The second
 * test sets replies for an unnamed model and an empty file to check the 50008 and 50012 refusals.
 */
using Xunit;

namespace sxnet.Tests
{
    public class J04_ModelTests : CadTest
    {
        public J04_ModelTests(CadFixture fixture) : base(fixture) { }

        [Fact]
        public void J4_ModelsAndModelFiles()
        {
            Assert.Equal("/opt/cad/template", SxModel.getDirTemplate());
            SxModel m = SxModel.createNew("/opt/cad/template/a4.icd");
            // The path is split into the file name without extension (a4) and the folder with each
            // slash doubled, and an empty password goes out as eight spaces.
            Assert.Contains(";NEW;CLR\n.MSG /YES/\n.FILE /a4/\n.PASSWD /        /\n.DIRx ///opt//cad//template/\n", Sent("NEW"));
            Assert.Equal(1, m.model_id);
            Assert.True(m.isEqual(SxModel.getActive()));
            Assert.Single(SxModel.getModelList());
            Assert.True(m.isEqual(SxModel.getModel("/data/models", "BASE")));
            // The name BASE matches the model named base, while a different folder gives null.
            Assert.Null(SxModel.getModel("/data/other", "base"));
            SxInfModel inf = m.getInf();
            Assert.Equal(new object[] { "base", "base plate", 2 }, new object[] { inf.name, inf.comment, inf.nvs });
            Assert.True(m.isValid());

            m.setName("plate2");
            // setName and setComment both go through JVUMDL, with .KIND 0 and .KIND 1 and the
            // model id 1.
            Assert.Contains(";GXDMY;JVUMDL\n/plate2/\n.KIND 0 .MODEL 1 :", Sent("JVUMDL"));
            m.setComment("new comment");
            Assert.Contains("/new comment/\n.KIND 1 .MODEL 1 :", Sent("JVUMDL"));
            m.save();
            Assert.Contains(";GXDMY;SAVEO .MSG /YES/", Sent("SAVEO"));
            m.save("/data/models", "copy.ICD", "c", 800, 1);
            // The extension is dropped from copy.ICD, and the folder is escaped as in createNew.
            Assert.Contains(".FILEx /copy/\n.PRTCT /0/\n.PASSWD /        /\n.DIRx ///data//models/\n.COMMENTx /c/\n", Sent("SAVEAS"));
            m.savePart(null, false, false);
            // A null part list gives ..PTSCNT /1/ with the part name ASSY.
            Assert.Contains(";APLSAV;SAOVW\n@GO\n..PTSCNT /1/\n..PTSNAM /ASSY/", Sent("APLSAV"));
            Assert.Equal(1, m.setActive().pdno);
            m.close();
            // close sends WKSCR1 1 followed by CLOSE and CLS; delete is checked only to run
            // without an error.
            Assert.Contains(";WKSCR1 1 ;CLOSE ;CLS", Sent("WKSCR1"));
            m.delete();

            SxFileModel file = new SxFileModel("/data/models", "base.icd");
            // Building an SxFileModel already sends JVFILE with the full path, its slashes
            // doubled.
            Assert.Contains("\n///data//models//base.icd /\n/ /\n", Sent("JVFILE"));
            Assert.Equal(new object[] { "/data/models", "base.icd", "base", ".icd", "/data/models/base.icd" },
                new object[] { file.getDir(), file.getFileName(), file.getFileNameNoExt(), file.getExtension(), file.getFullPath() });
            Assert.Equal(2048, file.getInf().size);
            Assert.Equal(2, file.getInfDetail().n_vs);
            Assert.True(m.isEqual(file.open(true, "pw")));
            // "pw" is padded with six spaces to eight characters, and open(true) sends .OPMODE
            // /1/.
            Assert.Contains(".FILE /base/\n.PASSWD /pw      /\n.DIRx //data/models/\n.OPMODE /1/\n", Sent("OPEN"));
            Assert.NotNull(file.openIges(false));
            Assert.Contains(".FILTYP /ICD/\n.IGSMOD /2/", Sent("CNVDRW"));
            Assert.NotNull(new SxFileModel("/data/models/part.x_t").openPS(true));
            Assert.Contains(".DATACHK /ON /\n.FILENUM /  1/\n.FNAME /part.x_t/", Sent("PSTRAN"));
            Assert.Equal("/opt/cad/template", SxFileModel.getDirHatch());
            Assert.Contains(";JVGDIR .NAME HATCH :", Sent("JVGDIR"));
        }

        [Fact]
        public void Checked_model_file_mistakes()
        {
            Host.SetReply("JVGMIF", "<sx_inf_model path=\"/data\" name=\"\" comment=\"\" passwd=\"\" access=\"0\" is_read_only=\"0\" is_modify=\"0\" nvs=\"0\" nwf=\"0\"/>");
            // With an empty name in the active model and an empty file name, save is refused with
            // 50008.
            Assert.Equal(50008, Assert.Throws<SxException>(() => SxModel.getActive().save("/data", "", "", 0, 0)).ircode[1]);
            // openPS on an .icd file is refused with 50012, and so is open on a file whose reply
            // has size 0.
            Assert.Equal(50012, Assert.Throws<SxException>(() => new SxFileModel("/data/models/base.icd").openPS(true)).ircode[1]);
            Host.SetReply("JVFILE", "<sx_inf_file type=\"2\" dir=\"0\" read=\"1\" write=\"1\" size=\"0\" cdate=\"0\" ctime=\"0\" adate=\"0\" atime=\"0\" mdate=\"0\" mtime=\"0\" version=\"800\" level=\"1\" exc=\"0\" comment=\"\" owner=\"\" n_vs=\"0\" n_wf=\"0\"/>");
            Assert.Equal(50012, Assert.Throws<SxException>(() => new SxFileModel("/data/models/empty.icd").open(false)).ircode[1]);
        }
    }
}
