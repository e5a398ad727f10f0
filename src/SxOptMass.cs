/*
 * Holds mass-property options: unit and accuracy codes, a density, and an axis given by a point
 * and a vector. The copy constructor creates new pos and vec objects, so a copy never shares them
 * with its source.
 */
namespace sxnet
{
    public class SxOptMass
    {
        public const int ACCURACY_HIGH = 1;
        public const int ACCURACY_MIDDLE = 2;
        public const int ACCURACY_LOW = 3;
        public bool is_SI;
        public int unit_type;
        public int mode_accuracy;
        public bool mode_create_point;
        public double density;
        public bool axis_f;
        public SxPos pos;
        public SxVec vec;

        public SxOptMass()
        {
            is_SI = false;
            unit_type = 1;
            // 3 is ACCURACY_LOW.
            mode_accuracy = 3;
            mode_create_point = false;
            density = 1.0;
            axis_f = false;
            pos = new SxPos(0.0, 0.0, 0.0);
            vec = new SxVec(0.0, 0.0, 1.0);
        }

        public SxOptMass(SxOptMass opt)
        {
            is_SI = opt.is_SI;
            unit_type = opt.unit_type;
            mode_create_point = opt.mode_create_point;
            mode_accuracy = opt.mode_accuracy;
            axis_f = opt.axis_f;
            density = opt.density;
            // A missing point or vector is replaced with the default-constructor values, the
            // origin and +Z, so a copy never holds null there.
            if (opt.pos != null)
            {
                pos = new SxPos(opt.pos);
            }
            else
            {
                pos = new SxPos(0.0, 0.0, 0.0);
            }
            if (opt.vec != null)
            {
                vec = new SxVec(opt.vec);
            }
            else
            {
                vec = new SxVec(0.0, 0.0, 1.0);
            }
        }
    }
}
