/*
 * Holds length dimension options: a direction code from the DIR_ constants (starting at
 * DIR_ELEMENT), a mark code of 0, flags that all start false, and four strings that start empty.
 */
namespace sxnet
{
    public class SxOptLengthDim
    {
        public const int DIR_ELEMENT = 0;
        public const int DIR_HORIZON = 1;
        public const int DIR_VERTICAL = 2;
        public int direction;
        public int mark;
        public bool autocorrect;
        public bool autoword;
        public bool follow_terminalmark;
        public bool disp_zero;
        public bool steptype;
        public bool orthographic;
        public string opt_word;
        public string upper_tolword;
        public string down_tolword;
        public string basenm;

        public SxOptLengthDim()
        {
            direction = 0;
            mark = 0;
            autocorrect = false;
            autoword = false;
            follow_terminalmark = false;
            disp_zero = false;
            steptype = false;
            orthographic = false;
            opt_word = "";
            down_tolword = "";
            upper_tolword = "";
            basenm = "";
        }
    }
}
