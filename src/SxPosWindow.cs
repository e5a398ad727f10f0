/*
 * Holds an integer x,y position that starts at 0,0 by default; the third constructor copies
 * another SxPosWindow's values into a new instance.
 */
namespace sxnet
{
    public class SxPosWindow
    {
        public int x;
        public int y;

        public SxPosWindow()
        {
            x = 0;
            y = 0;
        }

        public SxPosWindow(int x, int y)
        {
            this.x = x;
            this.y = y;
        }

        public SxPosWindow(SxPosWindow wpos)
        {
            x = wpos.x;
            y = wpos.y;
        }
    }
}
