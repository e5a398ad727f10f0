/*
 * Groups six int fields that the internal constructor sets to 0, so only code in this assembly can
 * create one.
 */
namespace sxnet
{
    internal class SxPose
    {
        public int scrnno;
        public int mdfy;
        public int entid1;
        public int prmno1;
        public int entid2;
        public int prmno2;

        internal SxPose()
        {
            scrnno = 0;
            mdfy = 0;
            entid1 = 0;
            prmno1 = 0;
            entid2 = 0;
            prmno2 = 0;
        }
    }
}
