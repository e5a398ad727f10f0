namespace sxnet
{
	/// <summary>
	/// 断面２次モーメントを保持する構造体です。
	/// </summary>
	/// <remarks>
	/// このデータは図心（重心）の位置から
	///	いくら離れているかにより値が異なります。
	///	SxInfMassクラスの中に図心（重心）からの情報と、
	///	重力の中心からの情報が含まれます。
	/// </remarks>
	public class SxInfMoment
	{
		/// <summary>
		/// 座標系の情報を取得する変数です。
		/// </summary>
		public SxCoordSys	cs;
		/// <summary>
		/// 断面積２次モーメントを取得する変数です。
		/// </summary>
		public double		i_xx;
		/// <summary>
		/// 断面積２次モーメントを取得する変数です。
		/// </summary>
		public double		i_yy;
		/// <summary>
		/// 断面積２次モーメントを取得する変数です。
		/// </summary>
		public double		i_zz;
		/// <summary>
		/// 断面積相乗モーメントを取得する変数です。
		/// </summary>
		public double		pi_xy;
		/// <summary>
		/// 断面積相乗モーメントを取得する変数です。
		/// </summary>
		public double		pi_yz;
		/// <summary>
		/// 断面積相乗モーメントを取得する変数です。
		/// </summary>
		public double		pi_zx;

		// SI単位系のときのみ有効。
		/// <summary>
		/// １次モーメントを取得する変数です。
		/// </summary>
		public double		r_gx;
		/// <summary>
		/// １次モーメントを取得する変数です。
		/// </summary>
		public double		r_gy;
		/// <summary>
		/// １次モーメントを取得する変数です。
		/// </summary>
		public double		r_gz;

		/// <summary>
		/// The constructor creates the coordinate system so it is never null; the copy constructor
		/// depends on this when it calls new SxCoordSys(inf.cs).
		/// </summary>
		internal SxInfMoment()
		{
			cs = new SxCoordSys();
			i_xx = 0;
			i_yy = 0;
			i_zz = 0;
			pi_xy = 0;
			pi_yz = 0;
			pi_zx = 0;
			// The r_g values are meaningful only in SI mode; otherwise they stay 0.
			r_gx = 0;
			r_gy = 0;
			r_gz = 0;
		}

		/// <summary>
		///    SxInfMomentクラスの新規インスタンスを作成します。
		/// </summary>
		/// <param name="inf">断面２次モーメントの情報。</param>
		public SxInfMoment(SxInfMoment inf)
		{
			// The coordinate system is deep-copied, while the numeric values are copied directly.
			cs = new SxCoordSys(inf.cs);
			i_xx = inf.i_xx;
			i_yy = inf.i_yy;
			i_zz = inf.i_zz;
			pi_xy = inf.pi_xy;
			pi_yz = inf.pi_yz;
			pi_zx = inf.pi_zx;
			r_gx = inf.r_gx;
			r_gy = inf.r_gy;
			r_gz = inf.r_gz;
		}

	}
}
