/*
 * Holds the balloon diameter, an auto-size flag and the text attributes for the value inside.
 * Defaults are a diameter of 10.0 with auto size on.
 */
namespace sxnet
{
    public class SxDraftAtrBalloon
    {
        /// <summary>
        /// 風船径
        /// </summary>
        public double diameter;

        /// <summary>
        /// 風船の径が自由か固定かの区別
        /// </summary>
        public bool auto_size;

        /// <summary>
        /// 寸法値文字属性
        /// </summary>
        public SxDraftAtrText dim_word;

        internal SxDraftAtrBalloon()
        {
            diameter = 10.0;
            auto_size = true;
            dim_word = new SxDraftAtrText();
        }
    }
}
