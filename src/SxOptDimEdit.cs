namespace sxnet
{
    /// <summary>
    /// Holds dimension value edit settings, either as defaults or copied field by field from an
    /// existing SxDimLineAtr.
    /// </summary>
    public class SxOptDimEdit
    {
        public int round;
        public bool suppress;
        /// <summary>
        /// This field is internal, so code outside this assembly can fill it only through the
        /// SxDimLineAtr constructor.
        /// </summary>
        internal int multiple_mode;
        public double multiple;
        public bool dot;
        public double dimval_scale;
        public int angtype;

        public SxOptDimEdit()
        {
            // round starts at -1 and dimval_scale at 1.0; the other defaults are set below.
            round = -1;
            suppress = true;
            multiple_mode = 1;
            multiple = 0.0;
            dot = false;
            dimval_scale = 1.0;
            angtype = 1;
        }

        public SxOptDimEdit(SxDimLineAtr atr)
        {
            round = atr.round;
            suppress = atr.suppress;
            multiple_mode = atr.multiple_mode;
            multiple = atr.multiple;
            dot = atr.dot;
            dimval_scale = atr.dimval_scale;
            angtype = atr.angtype;
        }
    }
}
