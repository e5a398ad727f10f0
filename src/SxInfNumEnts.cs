namespace sxnet
{
	/// <summary>
	/// 特定レイヤにおける要素数（線分・文字）を保持します。
	/// </summary>
	public class SxInfNumEnts
	{
		/// <summary>
		/// レイヤ名を取得するプロパティです。
		/// </summary>
		public string	name;
		/// <summary>
		/// 設定番号を取得するプロパティです。
		/// </summary>
		public int		layer;
		/// <summary>
		/// 要素数を取得するプロパティです。
		/// </summary>
		public int		n_ent;

		/// <summary>
		/// Layer 0 with an empty name marks an unfilled record.
		/// </summary>
		internal SxInfNumEnts()
		{
			name = "";
			layer = 0;
			n_ent = 0;
		}

		/// <summary>
		/// SxInfNumEntsクラスの新規インスタンスを作成します。
		/// </summary>
		/// <param name="inf">レイヤ名ごとの要素数の情報</param>
		public SxInfNumEnts(SxInfNumEnts inf)
		{
			name = inf.name;
			layer = inf.layer;
			n_ent = inf.n_ent;
		}
	}
}
