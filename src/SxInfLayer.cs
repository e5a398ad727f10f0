namespace sxnet
{
	/// <summary>
	/// レイヤの個別の情報を保持します。
	/// </summary>
	public class SxInfLayer
	{
		/// <summary>
		/// 設定番号を取得するプロパティです。
		/// </summary>
		public int no;
		/// <summary>
		/// 識別名を取得するプロパティです。
		/// </summary>
		public string name;
		/// <summary>
		/// 表示状態を取得するプロパティです。
		/// </summary>
		public bool is_disp;
		/// <summary>
		/// 検索対象状態を取得するプロパティです。
		/// </summary>
		public bool is_search;

		/// <summary>
		/// The layer number starts at 0 and both flags start false until the record is filled.
		/// </summary>
		internal SxInfLayer()
		{
			no = 0;
			name = "";
			is_disp = false;
			is_search = false;
		}

		/// <summary>
		/// SxInfLayerクラスの新規インスタンスを作成します。
		/// </summary>
		/// <param name="inf">レイヤの個別の情報</param>
		public SxInfLayer(SxInfLayer inf)
		{
			// Copies the four fields directly; the name string is shared because strings are
			// immutable.
			no = inf.no;
			name = inf.name;
			is_disp = inf.is_disp;
			is_search = inf.is_search;
		}
	}
}
