/*
 * Pairs a part with an info string; the copy constructor shares both references, and a string
 * cannot change in place.
 */
namespace sxnet
{
    public class SxParmPartInfEx
    {
        public SxEntPart part;
        public string info;

        public SxParmPartInfEx()
        {
            part = null;
            info = null;
        }

        public SxParmPartInfEx(SxParmPartInfEx parm)
        {
            part = parm.part;
            info = parm.info;
        }

        public SxParmPartInfEx(SxEntPart part, string info)
        {
            this.part = part;
            this.info = info;
        }
    }
}
