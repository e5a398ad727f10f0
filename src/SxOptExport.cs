/*
 * Holds export options: a file type code from the FILE_TYPE_ constants, plus settings grouped by
 * the ps_ and stl_ prefixes.
 */
namespace sxnet
{
    public class SxOptExport
    {
        public const int FILE_TYPE_DXF = 1;
        public const int FILE_TYPE_IGES = 2;
        public const int FILE_TYPE_BMI = 3;
        public const int FILE_TYPE_DWG = 4;
        public const int FILE_TYPE_DWF = 5;
        public const int FILE_TYPE_DOS = 6;
        public const int FILE_TYPE_STL = 7;
        public const int FILE_TYPE_STL_MULTI = 8;
        public const int FILE_TYPE_WRL = 9;
        public const int FILE_TYPE_VPS = 10;
        public const int FILE_TYPE_STEP = 11;
        public const int FILE_TYPE_PS = 12;
        public const int PS_FORMAT_X_T = 0;
        public const int PS_FORMAT_XMT_TXT = 1;
        public const int PS_FORMAT_X_B = 2;
        public const int PS_FORMAT_XMT_BIN = 3;
        public int file_type;
        public int ps_version;
        public int ps_format;
        public bool ps_color;
        public bool stl_coord;
        public int stl_arc_div;
        public bool ps_transf;
        public bool ps_refer;

        public SxOptExport()
        {
            // 0 matches none of the FILE_TYPE_ codes, which run from 1 to 12.
            file_type = 0;
            ps_version = 13;
            // 0 is PS_FORMAT_X_T. ps_version starts at 13, ps_color and ps_transf start on, and
            // ps_refer starts off.
            ps_format = 0;
            ps_color = true;
            stl_coord = true;
            ps_transf = true;
            ps_refer = false;
            stl_arc_div = 0;
        }
    }
}
