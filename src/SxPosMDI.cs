/*
 * Holds an integer x,y position that starts at 0,0 by default; the third constructor copies
 * another SxPosMDI's values into a new instance.
 */
namespace sxnet
{
    public class SxPosMDI
    {
        public int x;
        public int y;

        public SxPosMDI()
        {
            x = 0;
            y = 0;
        }

        public SxPosMDI(int x, int y)
        {
            this.x = x;
            this.y = y;
        }

        public SxPosMDI(SxPosMDI mdipos)
        {
            x = mdipos.x;
            y = mdipos.y;
        }
    }
}
