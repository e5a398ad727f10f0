/*
 * Holds angle dimension options: a direction code, an angle type code, and upper_tolword and
 * down_tolword strings that start empty.
 */
namespace sxnet
{
    public class SxOptAngleDim
    {
        public const int DIR_STANDARD = 0;
        public const int DIR_HORIZON = 1;
        public const int DIR_VERTICAL = 2;
        public const int DIR_CENTERLINE = 3;
        /// <summary>
        /// ANGLETYPE below does not follow these codes: its OBT is 1 and its ACU is 2, the reverse
        /// of ANG_OBTUSE and ANG_ACUTE.
        /// </summary>
        public const int ANG_NORMAL = 0;
        public const int ANG_ACUTE = 1;
        public const int ANG_OBTUSE = 2;
        // The order of createAngleDim's kind table { "NOR", "OBT", "ACU" }.
        internal enum ANGLETYPE { NOR, OBT, ACU }
        /// <summary>
        /// Only the centerline direction has an enum member, fixed to DIR_CENTERLINE (3).
        /// </summary>
        internal enum DIRECTION { CLN = DIR_CENTERLINE }
        public int direction;
        public int angletype;
        public string upper_tolword;
        public string down_tolword;

        public SxOptAngleDim()
        {
            direction = 0;
            angletype = 0;
            down_tolword = "";
            upper_tolword = "";
        }
    }
}
