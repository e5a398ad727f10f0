/*
 * Carries no drawing data; it sets only the inherited type tag to TYPE_OTHER_DRAFT.
 */
namespace sxnet
{
    /// <summary>その他の図形の図形項目</summary>
    public class SxGeomOtherDraft : SxGeom
    {
        /// <summary>その他の図形のコンストラクタ</summary>
        public SxGeomOtherDraft()
        {
            type = SxGeom.TYPE_OTHER_DRAFT;
        }
    }
}
