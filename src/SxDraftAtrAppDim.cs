/*
 * Holds drafting attributes for arrow-symbol and cutting-line-symbol text, the finish line length,
 * and the offset applied to parallel lines when a dimension value is written.
 */
namespace sxnet
{
    public class SxDraftAtrAppDim
    {
        /// <summary>
        /// 矢印記号文字列属性
        /// </summary>
        public SxDraftAtrText arrow_word;

        /// <summary>
        /// 切断線記号文字列属性
        /// </summary>
        public SxDraftAtrText cutline_word;

        /// <summary>
        /// 仕上り記号入力時の仕上り線長さ
        /// </summary>
        public double finish_mark_len;

        /// <summary>
        /// 寸法値記入した時、平行線をずらす大きさ
        /// </summary>
        public double delta_len;

        internal SxDraftAtrAppDim()
        {
            // Both text attribute sets keep the SxDraftAtrText defaults except height, which is
            // raised from 4.0 to 8.0.
            arrow_word = new SxDraftAtrText();
            arrow_word.height = 8.0;
            cutline_word = new SxDraftAtrText();
            cutline_word.height = 8.0;
            finish_mark_len = 4.0;
            delta_len = 8.0;
        }
    }
}
