/*
 * Holds drafting attributes for geometric tolerances: symbol text settings, frame and datum
 * triangle ratios, and whether the datum symbol is filled.
 */
namespace sxnet
{
    public class SxDraftAtrGeoTol
    {
        /// <summary>
        /// 幾何公差記号文字属性
        /// </summary>
        public SxDraftAtrText dim_word;

        /// <summary>
        /// 枠線倍率
        /// </summary>
        public double frame_ratio;

        /// <summary>
        /// データム基準記号の塗りつぶし有無
        /// </summary>
        public bool datum_fill;

        /// <summary>
        /// データム三角倍率
        /// </summary>
        public double datum_ratio;

        internal SxDraftAtrGeoTol()
        {
            // These text attributes keep every SxDraftAtrText default, including height 4.0.
            dim_word = new SxDraftAtrText();
            frame_ratio = 2.5;
            datum_fill = true;
            datum_ratio = 1.0;
        }
    }
}
