/*
 * Holds diameter dimension options as plain fields: a direction code from the DIR_ constants, two
 * mark codes, angle settings, layout flags and four text strings. The constructor starts with
 * DIR_ELEMENT, both marks at 0, no set angle and empty strings, with center_pass, disp and
 * lead_left turned on.
 */
namespace sxnet
{
    public class SxOptDiameterDim
    {
        public const int DIR_ELEMENT = 0;
        public const int DIR_HORIZON = 1;
        public const int DIR_VERTICAL = 2;
        public int direction;
        public int mark1;
        public bool setangle;
        public double angle;
        public int mark2;
        public bool val_pos;
        public bool follow_terminalmark;
        public bool disp;
        public bool center_pass;
        public bool lead_left;
        public string opt_word;
        public string str_num;
        public string upper_tolword;
        public string down_tolword;

        public SxOptDiameterDim()
        {
            direction = 0;
            setangle = false;
            angle = 0.0;
            mark1 = 0;
            mark2 = 0;
            val_pos = false;
            follow_terminalmark = false;
            center_pass = true;
            disp = true;
            lead_left = true;
            opt_word = "";
            str_num = "";
            upper_tolword = "";
            down_tolword = "";
        }
    }
}
