namespace sxnet
{
	/// <summary>
	/// 図面内外部・関連部品数
	/// </summary>
	public class SxInfNumParts
	{
		/// <summary>
		/// 要素種別
		/// </summary>
		public string name;

		/// <summary>
		/// 図面内外部・関連部品の数。
		/// </summary>
		public int n_parts1;
		/// <summary>
		/// 図面内外部・関連部品以外の部品の数。
		/// </summary>
		public int n_parts2;

		/// <summary>
		/// n_parts1 counts the in-drawing external and related parts, and n_parts2 counts all other
		/// parts.
		/// </summary>
		internal SxInfNumParts()
		{
			name = "";
			n_parts1 = 0;
			n_parts2 = 0;
		}

		/// <summary>
		/// SxInfNumPartsクラスの新規インスタンスを作成します。
		/// </summary>
		/// <param name="inf">図面内外部・関連部品数の情報。</param>
		/// <remarks>コピーコンストラクタです。
		///	SxModelGetInfNumPartsByNameメソッドでも作られます。</remarks>
		/// <seealso cref="SxModel.GetInfNumPartsByName"/>
		public SxInfNumParts(SxInfNumParts inf)
		{
			name = inf.name;
			n_parts1 = inf.n_parts1;
			n_parts2 = inf.n_parts2;
		}
	}
}
