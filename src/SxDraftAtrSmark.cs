/*
 * Holds the text attributes for symbol notes, with height defaulting to 3.1 instead of 4.0.
 */
namespace sxnet
{
    public class SxDraftAtrSmark
    {
        /// <summary>
        /// 記号注記の寸法値文字属性
        /// </summary>
        public SxDraftAtrText dim_word;

        internal SxDraftAtrSmark()
        {
            dim_word = new SxDraftAtrText();
            dim_word.height = 3.1;
        }
    }
}
