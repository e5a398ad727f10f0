/*
 * Pairs a part with its name, comment and file name strings, set either directly, by copying
 * another instance, or from an SxInfPart. Each constructor shares the part reference instead of
 * copying it.
 */
namespace sxnet
{
    public class SxParmPartName
    {
        public SxEntPart part;
        public string name;
        public string comment;
        public string filename;

        public SxParmPartName()
        {
            part = null;
            name = null;
            comment = null;
            filename = null;
        }

        public SxParmPartName(SxParmPartName parm)
        {
            part = parm.part;
            name = parm.name;
            comment = parm.comment;
            filename = parm.filename;
        }

        public SxParmPartName(SxEntPart part, string name, string comment, string filename)
        {
            this.part = part;
            this.name = name;
            this.comment = comment;
            this.filename = filename;
        }

        /// <summary>
        /// Fills name and comment from the SxInfPart fields of the same names, and filename from
        /// inf.ref_model_name. A null inf leaves all three null.
        /// </summary>
        public SxParmPartName(SxEntPart part, SxInfPart inf)
        {
            this.part = part;
            if (inf != null)
            {
                name = inf.name;
                comment = inf.comment;
                filename = inf.ref_model_name;
            }
            else
            {
                name = null;
                comment = null;
                filename = null;
            }
        }
    }
}
