using System;

namespace sxnet
{
    /// <summary>
    /// A local coordinate system given by an origin and three axis vectors, used to convert points
    /// and vectors between local and global coordinates.
    /// </summary>
    public class SxCoordSys
    {
        /// <summary>
        /// 強制座標系原点
        /// </summary>
        public SxPos org;

        /// <summary>
        /// 強制座標系 X 軸方向ベクトル
        /// </summary>
        public SxVec xvec;

        /// <summary>
        /// 強制座標系 Y 軸方向ベクトル
        /// </summary>
        public SxVec yvec;

        /// <summary>
        /// 強制座標系 Z 軸方向ベクトル
        /// </summary>
        public SxVec zvec;

        /// <summary>
        /// 強制座標系クラスのコンストラクタ
        /// </summary>
        public SxCoordSys()
        {
            // Defaults to the global system: origin at 0,0,0 with unit X, Y and Z axes.
            org = new SxPos(0, 0, 0);
            xvec = new SxVec(1, 0, 0);
            yvec = new SxVec(0, 1, 0);
            zvec = new SxVec(0, 0, 1);
        }

        /// <summary>
        /// Copies every member, so the new system shares no SxPos or SxVec with cs.
        /// </summary>
        public SxCoordSys(SxCoordSys cs)
        {
            org = new SxPos(cs.org);
            xvec = new SxVec(cs.xvec);
            yvec = new SxVec(cs.yvec);
            zvec = new SxVec(cs.zvec);
        }

        /// <summary>
        /// 強制座標系クラスのコンストラクタ
        /// </summary>
        /// <param name="org">強制座標系原点</param>
        /// <param name="zvec">強制座標系 Z 軸方向ベクトル</param>
        /// <param name="xvec">強制座標系 X 軸方向ベクトル</param>
        /// <exception cref="SxException"></exception>
        public SxCoordSys(SxPos org, SxVec zvec, SxVec xvec)
        {
            // Both vectors are copied before normalize, so the caller's vectors are not changed.
            SxVec z_vec = new SxVec(zvec);
            SxVec x_vec = new SxVec(xvec);
            z_vec.normalize();
            x_vec.normalize();
            // The axes must be perpendicular. After normalizing, a dot product above 1e-11 in size
            // rejects them; for example (0,0,1) and (1,0,0.001) give about 0.001 and throw.
            if (Math.Abs(SxVec.dot(z_vec, x_vec)) > 1e-11)
            {
                throw SxException.createException(4);
            }
            this.org = new SxPos(org);
            this.zvec = z_vec;
            this.xvec = x_vec;
            // Y is derived as Z × X, which makes a right-handed system; for Z=(0,0,1) and
            // X=(1,0,0) this gives Y=(0,1,0). Any yvec the caller wanted is ignored.
            this.yvec = SxVec.cross(z_vec, x_vec);
        }
        /// <summary>
        /// ローカル座標値をグローバル座標値へ、グローバル座標値をローカル座標値へ変換する
        /// </summary>
        /// <param name="pos">変換する座標の座標値</param>
        /// <param name="global">変換方向のフラグ( true: ローカル->グローバル, false: グローバル->ローカル)</param>
        /// <returns>変換後の座標</returns>
        public SxPos conv(SxPos pos, bool global)
        {
            SxPos retu = null;
            // 変換行列の生成
            SxMatrix3 matrix = new SxMatrix3(this.zvec, this.xvec);
            //
            // ローカル座標値からグローバル座標値へ
            //
            if (global)
            {
                // Local to global: rotate first, then add the origin. For origin (10,0,0) and
                // identity axes, local (1,2,3) becomes (11,2,3).
                retu = matrix.multi(pos);
                retu.plus(this.org);
            }
            //
            // グローバル座標値からローカル座標値へ
            //
            else
            {
                // Global to local is the reverse order: subtract the origin first, then apply the
                // inverse rotation.
                retu = SxPos.minus(pos, this.org);
                matrix = matrix.getInverse();
                retu = matrix.multi(retu);
            }
            return retu;
        }

        /// <summary>
        /// ローカルベクトルとグローバルベクトルを相互変換する
        /// </summary>
        /// <param name="vec">変換元のベクトル</param>
        /// <param name="global">変換方向のフラグ( true: ローカル->グローバル, false: グローバル->ローカル)</param>
        /// <returns>変換後のベクトル</returns>
        public SxVec conv(SxVec vec, bool global)
        {
            // Vectors are directions, so unlike points no origin is added or subtracted in either
            // direction.
            SxVec result = null;
            // 変換行列の生成
            SxMatrix3 matrix = new SxMatrix3(this.zvec, this.xvec);
            //
            // ローカル座標値からグローバル座標値へ
            //
            if (global)
            {
                result = matrix.multi(vec);
            }
            //
            // グローバル座標値からローカル座標値へ
            //
            else
            {
                matrix = matrix.getInverse();
                result = matrix.multi(vec);
            }
            return result;
        }

    }
}
