/*
 * Pairs an assembly plane with a coordinate frame given as an origin, a z axis and an x axis. All
 * three non-default constructors copy the plane into a new SxAsmPlane and copy each point and
 * vector instead of keeping the caller's objects. The copy and explicit constructors normalize the
 * axes and keep a null member as null. The SxInfAsmPlane constructor takes the frame from inf.cs
 * as it is, without normalizing.
 */
namespace sxnet
{
    public class SxParmAsmCoord
    {
        public SxAsmPlane plane;
        public SxPos org;
        public SxVec zvec;
        public SxVec xvec;

        public SxParmAsmCoord()
        {
            plane = null;
            org = null;
            zvec = null;
            xvec = null;
        }

        public SxParmAsmCoord(SxParmAsmCoord parm)
        {
            plane = new SxAsmPlane(parm.plane);
            if (parm.org != null)
            {
                org = new SxPos(parm.org);
            }
            else
            {
                org = null;
            }
            if (parm.zvec != null)
            {
                zvec = new SxVec(parm.zvec);
                // Normalized after copying, so the stored axis has unit length while the source
                // vector keeps its own length.
                zvec.normalize();
            }
            else
            {
                zvec = null;
            }
            if (parm.xvec != null)
            {
                xvec = new SxVec(parm.xvec);
                xvec.normalize();
            }
            else
            {
                xvec = null;
            }
        }

        public SxParmAsmCoord(SxAsmPlane plane, SxPos org, SxVec zvec, SxVec xvec)
        {
            this.plane = new SxAsmPlane(plane);
            if (org != null)
            {
                this.org = new SxPos(org);
            }
            else
            {
                this.org = null;
            }
            if (zvec != null)
            {
                this.zvec = new SxVec(zvec);
                this.zvec.normalize();
            }
            else
            {
                this.zvec = null;
            }
            if (xvec != null)
            {
                this.xvec = new SxVec(xvec);
                this.xvec.normalize();
            }
            else
            {
                this.xvec = null;
            }
        }

        public SxParmAsmCoord(SxAsmPlane plane, SxInfAsmPlane inf)
        {
            this.plane = new SxAsmPlane(plane);
            org = null;
            zvec = null;
            xvec = null;
            // With no inf or no cs, the origin and both axes stay null; otherwise all three are
            // copied together.
            if (inf != null && inf.cs != null)
            {
                org = new SxPos(inf.cs.org);
                zvec = new SxVec(inf.cs.zvec);
                xvec = new SxVec(inf.cs.xvec);
            }
        }
    }
}
