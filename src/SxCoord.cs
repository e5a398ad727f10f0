/*
 * Holds a planar point as an SxPos plus an arc flag and an angle. Every constructor allocates a
 * new SxPos rather than storing the caller's object. The constructors taking is_arc and angle pin
 * z to zero, while the one taking only an SxPos leaves z as that constructor sets it.
 */
using System;

namespace sxnet
{
    public class SxCoord
    {
        public SxPos coord;
        public Boolean is_arc;
        public double angle;

        public SxCoord()
        {
            coord = new SxPos(0.0, 0.0, 0.0);
            is_arc = false;
            angle = 0.0;
        }

        public SxCoord(SxPos coord)
        {
            this.coord = new SxPos(coord);
            is_arc = false;
            angle = 0.0;
        }

        public SxCoord(double x, double y)
        {
            coord = new SxPos(x, y, 0.0);
            is_arc = false;
            angle = 0.0;
        }

        public SxCoord(SxPos coord, Boolean is_arc, double angle)
        {
            this.coord = new SxPos(coord);
            // z is zeroed after construction, so the stored point lies in the XY plane whatever z
            // the argument had.
            this.coord.z = 0.0;
            this.is_arc = is_arc;
            this.angle = angle;
        }

        public SxCoord(double x, double y, Boolean is_arc, double angle)
        {
            coord = new SxPos(x, y, 0.0);
            this.is_arc = is_arc;
            this.angle = angle;
        }
        public SxCoord(SxCoord p)
        {
            coord = new SxPos(p.coord);
            is_arc = p.is_arc;
            angle = p.angle;
        }

    }
}
