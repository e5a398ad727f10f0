/*
 * Holds leader line options; arrow_type starts at 2, the value of ARROW_BAR, and both modes start
 * on.
 */
namespace sxnet
{
    public class SxOptLeaderLine
    {
        public int arrow_type;
        public bool mode_standard;
        public bool mode_arrow;
        internal const int ARROW_BAR = 2;

        public SxOptLeaderLine()
        {
            arrow_type = 2;
            mode_standard = true;
            mode_arrow = true;
        }
    }
}
