/*
 * Holds weld edit options; lead_line_no and arrow_type start at 1 and 2.
 */
namespace sxnet
{
    public class SxOptWeldEdit
    {
        public int lead_line_no;
        public int arrow_type;

        public SxOptWeldEdit()
        {
            lead_line_no = 1;
            arrow_type = 2;
        }
    }
}
