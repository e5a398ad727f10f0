/*
 * Holds chamfer dimension options; the strings start empty rather than null, disp starts true and
 * location starts false.
 */
namespace sxnet
{
    public class SxOptChamferDim
    {
        public string upper_tolword;
        public string down_tolword;
        public string num;
        public bool disp;
        public bool location;

        public SxOptChamferDim()
        {
            upper_tolword = "";
            down_tolword = "";
            disp = true;
            num = "";
            location = false;
        }
    }
}
