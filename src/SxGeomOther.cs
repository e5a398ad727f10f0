/*
 * Carries no data of its own; only the inherited type tag TYPE_OTHER_GEOM identifies it.
 */
namespace sxnet
{
    /// <summary>その他種別の図形の図形項目</summary>
    public class SxGeomOther : SxGeom
    {
        /// <summary>その他種別の図形クラスのコンストラクタ</summary>
        public SxGeomOther()
        {
            type = SxGeom.TYPE_OTHER_GEOM;
        }
    }
}
