/*
 * Holds text-creation options, with room for twenty text lines and four margins, all filled by the
 * constructor along with the font name and position codes.
 */
namespace sxnet
{
    public class SxOptCreateText
    {
        public string font_name;
        public int ttype;
        public string[] text = new string[20];
        public double[] margin = new double[4];
        public int position;
        public int h_position;
        public int v_position;
        public double angle;
        public bool direc;
        public bool bold;
        public bool italic;

        public SxOptCreateText()
        {
            // Every line starts as an empty string rather than null.
            for (int i = 0; i < text.Length; i++)
            {
                text[i] = "";
            }
            for (int i = 0; i < margin.Length; i++)
            {
                margin[i] = 0.0;
            }
            // The font name depends on SxSys.getLanguage(): 1 picks the Japanese-script name, and
            // any other value picks "Stroke".
            if (1 == SxSys.getLanguage())
            {
                font_name = "ストローク";
            }
            else
            {
                font_name = "Stroke";
            }
            ttype = 4;
            position = 7;
            h_position = 1;
            v_position = 1;
            angle = 0.0;
            direc = true;
            bold = false;
            italic = false;
        }
    }
}
