/*
 * Pairs a part with a coordinate frame given as an origin, a z axis and an x axis. The copy and
 * explicit constructors copy each point and vector into new objects, normalize the axes, and keep
 * a null member as null. The SxInfPart constructor takes the frame from inf.cs without
 * normalizing.
 */
namespace sxnet
{
    public class SxParmPartCoord
    {
        public SxEntPart part;
        public SxPos org;
        public SxVec zvec;
        public SxVec xvec;

        public SxParmPartCoord()
        {
            part = null;
            org = null;
            zvec = null;
            xvec = null;
        }

        public SxParmPartCoord(SxParmPartCoord parm)
        {
            // The part is kept as a shared reference, unlike the plane in SxParmAsmCoord, which is
            // copied.
            part = parm.part;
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
                // Only the copy is normalized; the source vector is left unchanged.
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

        public SxParmPartCoord(SxEntPart part, SxPos org, SxVec zvec, SxVec xvec)
        {
            this.part = part;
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

        public SxParmPartCoord(SxEntPart part, SxInfPart inf)
        {
            this.part = part;
            org = null;
            zvec = null;
            xvec = null;
            // With no inf or no cs, all three frame members stay null; otherwise all three are
            // copied.
            if (inf != null && inf.cs != null)
            {
                org = new SxPos(inf.cs.org);
                zvec = new SxVec(inf.cs.zvec);
                xvec = new SxVec(inf.cs.xvec);
            }
        }
    }
}
