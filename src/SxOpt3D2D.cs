/*
 * Holds options for a 3D-to-2D projection as plain fields, with named codes for the int options
 * and OPT_ aliases that map other names onto the same codes. The constructor sets every field. A
 * new instance starts with the develop kind, the bottom part code, figure hole mode, the first
 * view distance code and only the front view turned on.
 */
namespace sxnet
{
    internal class SxOpt3D2D
    {
        /// <summary>
        /// These part codes are the reverse of SxOpt3D2D_2's, where PART_BOTTOM is 0 and PART_TOP
        /// is 1, so the same part_mode number means the opposite part in the two classes.
        /// </summary>
        public const int PART_TOP = 0;
        public const int PART_BOTTOM = 1;
        public const int HOLE_FIGURE = 0;
        public const int HOLE_JIS = 1;
        public const int VIEW_DIST_1 = 1;
        public const int VIEW_DIST_2 = 2;
        public const int VIEW_DIST_3 = 3;
        public const int VIEW_DIST_4 = 4;
        public const int VIEW_DIST_5 = 5;
        public const int VIEW_DIST_SET = 6;
        internal const int MODEL_SAME = 0;
        internal const int MODEL_OTHER = 1;
        internal const int KIND_ISOME = 0;
        internal const int KIND_DEVELOP = 1;
        internal const int KIND_CROSS = 2;
        internal const int KIND_REDO = 3;
        internal const int KIND_AUTO = 4;
        internal const int OPT_PROJECT3D2D = KIND_DEVELOP;
        internal const int OPT_PROJECT3D2DISOME = KIND_ISOME;
        internal const int OPT_PART_CURRENT = PART_BOTTOM;
        internal const int OPT_HOLE_CONERT = HOLE_FIGURE;
        internal const int OPT_HOLE_CENTER_LINE_ON = 1;
        internal const int OPT_HOLE_INF_ON = 1;
        internal const int OPT_VIEW_DIST_EQUAL = VIEW_DIST_1;
        /// <summary>
        /// The number in each alias name is not its code: OPT_VIEW_DIST_5 is 2, OPT_VIEW_DIST_10 is
        /// 3, and OPT_VIEW_DIST_50 is 5.
        /// </summary>
        internal const int OPT_VIEW_DIST_5 = VIEW_DIST_2;
        internal const int OPT_VIEW_DIST_10 = VIEW_DIST_3;
        internal const int OPT_VIEW_DIST_25 = VIEW_DIST_4;
        internal const int OPT_VIEW_DIST_50 = VIEW_DIST_5;
        internal const int OPT_VIEW_DIST_NEW = VIEW_DIST_SET;
        internal int mode;
        internal int kind;
        public int part_mode;
        public bool remove_int;
        public bool remove_overlap;
        public bool remove_tangent;
        public double tangent_angle;
        public bool hidden_line;
        public int hole_mode;
        public bool hole_center_line;
        public bool hole_inf;
        public int view_dist;
        public double dist;
        public bool view_front;
        public bool view_back;
        public bool view_left;
        public bool view_right;
        public bool view_top;
        public bool view_bottom;

        public SxOpt3D2D()
        {
            mode = 0;
            // 1 is KIND_DEVELOP, the value OPT_PROJECT3D2D names.
            kind = 1;
            // 1 is PART_BOTTOM in this class, also named OPT_PART_CURRENT.
            part_mode = 1;
            remove_int = false;
            remove_overlap = false;
            remove_tangent = false;
            tangent_angle = 0.0;
            hidden_line = false;
            // 0 is HOLE_FIGURE, also named OPT_HOLE_CONERT.
            hole_mode = 0;
            hole_center_line = false;
            hole_inf = false;
            // 1 is VIEW_DIST_1, aliased as OPT_VIEW_DIST_EQUAL.
            view_dist = 1;
            dist = 0.0;
            view_front = true;
            view_back = false;
            view_left = false;
            view_right = false;
            view_top = false;
            view_bottom = false;
        }
    }
}
