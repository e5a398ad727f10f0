namespace sxnet
{
    /// <summary>
    /// Size ratios for weld symbol text and shapes.
    /// </summary>
    public class SxDraftAtrWeld
    {
        /// <summary>
        /// 溶接記号文字属性
        /// </summary>
        public SxDraftAtrText dim_word;

        /// <summary>
        /// 溶接記号ルート倍率
        /// </summary>
        public double route_ratio;

        /// <summary>
        /// 溶接記号角倍率
        /// </summary>
        public double ang_ratio;

        /// <summary>
        /// 溶接記号形状-円の倍率
        /// </summary>
        public double form_cir_ratio;

        /// <summary>
        /// 溶接記号形状-現場記号の倍率
        /// </summary>
        public double form_site_ratio;

        /// <summary>
        /// 溶接記号形状-基線の倍率
        /// </summary>
        public double form_base_ratio;

        /// <summary>
        /// 溶接記号形状-基線と頭部の倍率
        /// </summary>
        public double form_baseline_head_ratio;

        /// <summary>
        /// 溶接記号形状-基線と尾部の倍率
        /// </summary>
        public double form_baseline_tail_ratio;

        /// <summary>
        /// 溶接記号形状-尾部の倍率
        /// </summary>
        public double form_tail_ratio;

        /// <summary>
        /// Every shape ratio is relative to the weld text size; the text itself keeps the default
        /// height of 4.0.
        /// </summary>
        internal SxDraftAtrWeld()
        {
            dim_word = new SxDraftAtrText();
            route_ratio = 0.5;
            ang_ratio = 0.5;
            form_cir_ratio = 1.25;
            form_site_ratio = 2.81;
            form_base_ratio = 1.0;
            form_baseline_head_ratio = 2.19;
            form_baseline_tail_ratio = 1.56;
            form_tail_ratio = 2.875;
        }
    }
}
