/*
 * Holds four independent text attribute sets for special notes. One covers plain notes, and the
 * other three cover the value, supplementary value and name parts of notes that carry a
 * supplementary value.
 */
namespace sxnet
{
    public class SxDraftAtrWord
    {
        /// <summary>
        /// 特殊注記文字属性
        /// </summary>
        public SxDraftAtrText dim_word;

        /// <summary>
        /// 特殊注記（補足注記値あり）寸法値文字属性
        /// </summary>
        public SxDraftAtrText dim_word1;

        /// <summary>
        /// 特殊注記（補足注記値あり）補足注記値文字属性
        /// </summary>
        public SxDraftAtrText dim_word2;

        /// <summary>
        /// 特殊注記（補足注記値あり）名前注記値文字属性
        /// </summary>
        public SxDraftAtrText dim_word3;

        internal SxDraftAtrWord() {
            // Each set is a separate object with SxDraftAtrText defaults, so changing one leaves
            // the others untouched.
            dim_word = new SxDraftAtrText();
            dim_word1 = new SxDraftAtrText();
            dim_word2 = new SxDraftAtrText();
            dim_word3 = new SxDraftAtrText();
        }
    }
}
