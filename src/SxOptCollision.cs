/*
 * Holds two lists of parts for a collision check; the parameterless constructor leaves both lists
 * null.
 */
namespace sxnet
{
    public class SxOptCollision
    {
        public SxEntPart[] partlist1;
        public SxEntPart[] partlist2;

        public SxOptCollision()
        {
            partlist1 = null;
            partlist2 = null;
        }

        public SxOptCollision(SxEntPart[] partlist1, SxEntPart[] partlist2)
        {
            if (partlist1 == null)
            {
                this.partlist1 = null;
            }
            else
            {
                // Clone makes a new array holding the same SxEntPart references, so later changes
                // to the caller's array do not reach this option. A null list stays null.
                this.partlist1 = (SxEntPart[])partlist1.Clone();
            }
            if (partlist2 == null)
            {
                this.partlist2 = null;
            }
            else
            {
                this.partlist2 = (SxEntPart[])partlist2.Clone();
            }
        }
    }
}
