/*
 * Holds a move request: entities, a point, a vector, a target frame given as z and x axis vectors,
 * and whether child parts move along. The full constructor checks and normalizes the axes before
 * it stores any field.
 */
namespace sxnet
{
    public class SxOptMove
    {
        public SxEnt[] entlist;
        public SxPos pnt;
        public SxVec vec;
        public SxVec zvec;
        public SxVec xvec;
        public bool child_part;

        public SxOptMove()
        {
            entlist = null;
            pnt = new SxPos(0.0, 0.0, 0.0);
            // The default move vector is zero, and the axes default to +Z and +X.
            vec = new SxVec(0.0, 0.0, 0.0);
            zvec = new SxVec(0.0, 0.0, 1.0);
            xvec = new SxVec(1.0, 0.0, 0.0);
            child_part = true;
        }

        public SxOptMove(SxEnt[] entlist, SxPos pnt, SxVec vec, SxVec zvec, SxVec xvec, bool child_part)
        {
            SxVec zvec2 = new SxVec(zvec);
            SxVec xvec2 = new SxVec(xvec);
            // A length under 1E-08 counts as zero and raises exception code 3; the same check
            // applies to xvec.
            if (zvec2.getLeng() < 1E-08)
            {
                throw SxException.createException(3);
            }
            if (xvec2.getLeng() < 1E-08)
            {
                throw SxException.createException(3);
            }
            zvec2.normalize();
            xvec2.normalize();
            SxMatrix3 sxMatrix = new SxMatrix3(zvec2, xvec2);
            // Raises code 4 when the SxMatrix3 built from the unit axes is not a rotation.
            if (!sxMatrix.isRotation())
            {
                throw SxException.createException(4);
            }
            // By the vector triple product, (z × x) × z equals x − (x·z)z when z is a unit vector,
            // which is the part of xvec perpendicular to zvec. For example, z=(0,0,1) and
            // x=(1,0,0) leave x as (1,0,0).
            xvec2 = SxVec.cross(SxVec.cross(zvec2, xvec2), zvec2);
            if (entlist == null)
            {
                this.entlist = null;
            }
            else
            {
                // This is a shallow clone: a new array holding the same entities.
                this.entlist = (SxEnt[])entlist.Clone();
            }
            this.pnt = new SxPos(pnt);
            this.vec = new SxVec(vec);
            this.zvec = zvec2;
            this.xvec = xvec2;
            this.child_part = child_part;
        }
    }
}
