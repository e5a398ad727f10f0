/*
 * Holds an elliptical arc by centre, both semi-axes, rotation and public start and end angles.
 */
namespace sxnet
{
    /// <summary>状態による曲線の２次元ジオメトリ</summary>
    public class SxGeomElparc2D : SxGeom
    {
        public SxPos cp;         /* 中心位置の座標値 */
        public double radius1;   /* 長軸の半径 */
        public double radius2;   /* 短軸の半径 */
        public double ang;       /* 楕円の回転角 */
        public double sang;      /* 始角度 */
        public double eang;      /* 終角度 */

        /// <summary>状態による曲線の２次元ジオメトリのコンストラクタ</summary>
        public SxGeomElparc2D()
        {
            type = 8;
            cp = new SxPos();
            radius1 = 0.0;
            radius2 = 0.0;
            ang = 0.0;
            sang = 0.0;
            // Unlike SxGeomEllipse2D, both angles start at 0, so a new arc spans nothing until
            // eang is set.
            eang = 0.0;
        }
    }
}
