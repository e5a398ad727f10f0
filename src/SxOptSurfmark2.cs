/*
 * Holds surface mark options like SxOptSurfmark, adding circle_mark (off) and arrow_type (2). The
 * cinf strings start empty, the angle starts at 60.0, and lead_standard starts on.
 */
namespace sxnet
{
    public class SxOptSurfmark2
    {
        public int jktype;
        public int shtype;
        public bool circle_mark;
        public bool lead_line;
        public int arrow_type;
        public bool lead_standard;
        public bool setangle;
        public double angle;
        public bool additionalline;
        public bool lead_left;
        public string[] cinf = new string[5];

        public SxOptSurfmark2()
        {
            jktype = 0;
            shtype = 0;
            cinf[0] = "";
            cinf[1] = "";
            cinf[2] = "";
            cinf[3] = "";
            cinf[4] = "";
            circle_mark = false;
            lead_line = false;
            arrow_type = 2;
            lead_standard = true;
            setangle = false;
            angle = 60.0;
            additionalline = false;
            lead_left = false;
        }
    }
}
