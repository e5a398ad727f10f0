/*
 * Carries the options for a second form of 3D-to-2D projection: which of six views to make and
 * where to place them, margins, line removal, tangent handling, hole drawing, and outline and
 * hidden-line styles. Public code constants name the allowed values of the int fields, and
 * internal OPT_ constants either alias them or add 1/0 on-off flags. The constructor sets every
 * field. A new instance has no view selected, no frame file, a scale of 0.0 and a separate origin
 * SxPos for each view position.
 */
namespace sxnet
{
    public class SxOpt3D2D_2
    {
        /// <summary>
        /// These have the same values as SxOpt3D2D's KIND_ codes. OPT_PROJECT3D2D below takes its
        /// value from that class, so it resolves to 1, which is KIND_DEVELOP.
        /// </summary>
        internal const int KIND_ISOME = 0;
        internal const int KIND_DEVELOP = 1;
        internal const int KIND_CROSS = 2;
        internal const int KIND_REDO = 3;
        internal const int KIND_AUTO = 4;
        public const int MODE_VIEW_AUTO = 0;
        public const int MODE_VIEW_NOCHANGE = 1;
        public const int MODE_VIEW_MANUAL = 2;
        public const int TANGENT_ON = 0;
        public const int TANGENT_OFF = 1;
        public const int TANGENT_DRAFT = 2;
        /// <summary>
        /// Part codes run opposite to SxOpt3D2D's: here BOTTOM is 0 and TOP is 1, and
        /// OPT_PART_CURRENT is 0.
        /// </summary>
        public const int PART_BOTTOM = 0;
        public const int PART_TOP = 1;
        public const int HOLE_JIS = 1;
        public const int HOLE_FIGURE = 0;
        /// <summary>
        /// Outline codes start at 1; no outline constant is named for 0.
        /// </summary>
        public const int OUTLINE_NORMAL = 1;
        public const int OUTLINE_DRAFT = 2;
        public const int HIDDEN_LINE_OFF = 0;
        public const int HIDDEN_LINE_ON = 1;
        public const int HIDDEN_LINE_DRAFT = 2;
        public const int CENTER_OFFSET_RATIO = 0;
        public const int CENTER_OFFSET_LENGTH = 1;
        internal const int OPT_PROJECT3D2D = SxOpt3D2D.OPT_PROJECT3D2D;
        internal const int OPT_MODE_VIEW_SPECIFIED = MODE_VIEW_MANUAL;
        internal const int OPT_MODE_VIEW_AUTOMATIC = MODE_VIEW_AUTO;
        /// <summary>
        /// The AUTOMATIC_2 alias is MODE_VIEW_NOCHANGE (1), which is the constructor's default for
        /// mode_view.
        /// </summary>
        internal const int OPT_MODE_VIEW_AUTOMATIC_2 = MODE_VIEW_NOCHANGE;
        internal const int OPT_TANGENT_MODE_REPLACE_V = TANGENT_ON;
        internal const int OPT_TANGENT_MODE_NOT_REPLACE = TANGENT_OFF;
        internal const int OPT_TANGENT_MODE_REPLACE_T = TANGENT_DRAFT;
        internal const int OPT_PART_CURRENT = PART_BOTTOM;
        internal const int OPT_PART_TOP = PART_TOP;
        internal const int OPT_HOLE_CENTER = HOLE_JIS;
        internal const int OPT_HOLE_CONERT = HOLE_FIGURE;
        internal const int OPT_OUTLINE_ON = OUTLINE_NORMAL;
        internal const int OPT_OUTLINE_OFF = OUTLINE_DRAFT;
        internal const int OPT_INTER_HIDDEN_LINE_OFF = HIDDEN_LINE_OFF;
        internal const int OPT_INTER_HIDDEN_LINE_ON = HIDDEN_LINE_ON;
        internal const int OPT_INTER_HIDDEN_LINE_X = HIDDEN_LINE_DRAFT;
        internal const int OPT_SELF_HIDDEN_LINE_OFF = HIDDEN_LINE_OFF;
        internal const int OPT_SELF_HIDDEN_LINE_ON = HIDDEN_LINE_ON;
        internal const int OPT_SELF_HIDDEN_LINE_X = HIDDEN_LINE_DRAFT;
        internal const int OPT_CENTER_OFFSET_RATIO = CENTER_OFFSET_RATIO;
        internal const int OPT_CENTER_OFFSET_LENGTH = CENTER_OFFSET_LENGTH;
        // コマンドに書くだけの値：最初のコミットに値が無いため、オン/オフの意味から選んだ
        internal const int OPT_SHORI_OPT3D2DFONT = 1;
        /// <summary>
        /// Each ON/OFF pair below is 1 and 0, and OPT_INSEENWRITE and OPT_INSEENDISP are likewise 1
        /// and 0.
        /// </summary>
        internal const int OPT_INSEENWRITE = 1;
        internal const int OPT_INSEENDISP = 0;
        internal const int OPT_OVERLAPON = 1;
        internal const int OPT_OVERLAPOFF = 0;
        internal const int OPT_INTERFEON = 1;
        internal const int OPT_INTERFEOFF = 0;
        internal const int OPT_HOLECENTERON = 1;
        internal const int OPT_HOLECENTEROFF = 0;
        internal const int OPT_HOLE_INF_ON = 1;
        internal const int OPT_HOLE_INF_OFF = 0;
        internal const int OPT_COPY3D_ON = 1;
        internal const int OPT_COPY3D_OFF = 0;
        public bool view_top;
        public bool view_left;
        public bool view_front;
        public bool view_right;
        public bool view_back;
        public bool view_bottom;
        public double scale;
        public int mode_view;
        public SxFileModel frame_file;
        public SxPos pos_view_top;
        public SxPos pos_view_left;
        public SxPos pos_view_front;
        public SxPos pos_view_right;
        public SxPos pos_view_back;
        public SxPos pos_view_bottom;
        public bool space;
        public double space_right;
        public double space_top;
        public double space_left;
        public double space_bottom;
        public bool remove_overlap;
        public bool remove_int;
        public int tangent_mode;
        public double tangent_angle;
        public int part_mode;
        public int hole;
        public bool hole_center_line;
        public int center_offset;
        public double offset_ratio;
        public double offset_length;
        public bool hole_inf;
        public int outline;
        public int outline_style;
        public int outline_width;
        public int inter_hidden_line;
        public int inter_hidden_line_style;
        public int inter_hidden_line_width;
        public int self_hidden_line;
        public int self_hidden_line_style;
        public int self_hidden_line_width;
        public bool copy3d;

        public SxOpt3D2D_2()
        {
            frame_file = null;
            view_top = false;
            view_left = false;
            view_front = false;
            view_right = false;
            view_back = false;
            view_bottom = false;
            scale = 0.0;
            mode_view = 1;
            // Each view gets its own SxPos instance, so changing one view's position never changes
            // another's.
            pos_view_top = new SxPos();
            pos_view_left = new SxPos();
            pos_view_front = new SxPos();
            pos_view_right = new SxPos();
            pos_view_back = new SxPos();
            pos_view_bottom = new SxPos();
            space = false;
            // The four margins default to 5.0 even though space starts false.
            space_right = 5.0;
            space_top = 5.0;
            space_left = 5.0;
            space_bottom = 5.0;
            remove_overlap = false;
            remove_int = false;
            // 0 is TANGENT_ON, aliased as OPT_TANGENT_MODE_REPLACE_V.
            tangent_mode = 0;
            tangent_angle = 0.0;
            // 1 is PART_TOP in this class, whereas the same number is PART_BOTTOM in SxOpt3D2D.
            part_mode = 1;
            hole = 0;
            hole_center_line = false;
            // 0 selects CENTER_OFFSET_RATIO. offset_ratio and offset_length both get defaults,
            // 10.0 and 2.0, whichever code is chosen later.
            center_offset = 0;
            offset_ratio = 10.0;
            offset_length = 2.0;
            hole_inf = false;
            // 1 is OUTLINE_NORMAL. Both hidden-line modes below start at HIDDEN_LINE_OFF (0), with
            // style 2 and width 0.
            outline = 1;
            outline_style = 0;
            outline_width = 0;
            inter_hidden_line = 0;
            inter_hidden_line_style = 2;
            inter_hidden_line_width = 0;
            self_hidden_line = 0;
            self_hidden_line_style = 2;
            self_hidden_line_width = 0;
            copy3d = true;
        }
    }
}
