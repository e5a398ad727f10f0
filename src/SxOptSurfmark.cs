/*
 * Holds surface mark options: two type codes at 0, five cinf strings set to empty, leader-line
 * flags with lead_standard on, and an angle of 60.0 that setangle starts off.
 */
namespace sxnet
{
    public class SxOptSurfmark
    {
        public int jktype;
        public int shtype;
        public bool lead_line;
        public bool lead_standard;
        public bool setangle;
        public double angle;
        public bool additionalline;
        public bool lead_left;
        public string[] cinf = new string[5];

        public SxOptSurfmark()
        {
            jktype = 0;
            shtype = 0;
            cinf[0] = "";
            cinf[1] = "";
            cinf[2] = "";
            cinf[3] = "";
            cinf[4] = "";
            lead_line = false;
            lead_standard = true;
            setangle = false;
            angle = 60.0;
            additionalline = false;
            lead_left = false;
        }
    }
}
