namespace sxnet
{
	/// <summary>
	/// ModelクラスのGetMinDistanceメソッドを実行して得られた、
	///	最短距離に関する情報を保持します。
	///	ModelクラスのGetMinDistanceメソッドは２つの要素からなり
	///	ます。配列になっているので注意してください。
	/// </summary>
	public class SxInfDist
	{
		/// <summary>
		/// 距離
		/// </summary>
		public double dist;
		/// <summary>
		/// 1点目の座標
		/// </summary>
		public SxPos pos1;
		/// <summary>
		/// 2点目の座標
		/// </summary>
		public SxPos pos2;
		/// <summary>
		/// The second distance and the third and fourth points are internal extras; the copy
		/// constructor deep-copies them along with the public ones.
		/// </summary>
		internal double dist2;
		internal SxPos pos3;
		internal SxPos pos4;

		internal SxInfDist()
		{
			dist = 0;
			dist2 = 0;
			pos1 = new SxPos();
			pos2 = new SxPos();
			pos3 = new SxPos();
			pos4 = new SxPos();
		}

		/// <summary>
		///    SxInfDistクラスの新規インスタンスを作成します。
		/// </summary>
		/// <param name="inf">距離情報。</param>
		public SxInfDist(SxInfDist inf)
		{
			dist = inf.dist;
			dist2 = inf.dist2;
			// This copy requires all four points to be non-null, which the internal constructor
			// guarantees.
			pos1 = new SxPos(inf.pos1);
			pos2 = new SxPos(inf.pos2);
			pos3 = new SxPos(inf.pos3);
			pos4 = new SxPos(inf.pos4);
		}
	}
}
