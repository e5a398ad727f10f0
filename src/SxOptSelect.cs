/*
 * Holds selection options: five select flags that all start false, ent_mode at 2 and an empty text
 * string.
 */
namespace sxnet
{
    public class SxOptSelect
    {
        public bool select_ent;
        public bool select_edge;
        public bool select_face;
        public bool select_pos;
        public bool select_go;
        public int ent_mode;
        public string text;

        public SxOptSelect()
        {
            select_ent = false;
            select_edge = false;
            select_face = false;
            select_pos = false;
            select_go = false;
            ent_mode = 2;
            text = "";
        }
    }
}
