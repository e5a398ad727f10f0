namespace sxnet
{
	/// <summary>
	/// バルーン数の情報
	/// </summary>
	public class SxInfNumBalloons
	{
		/// <summary>
		/// 部品名
		/// </summary>
		public string	upper_name;
		/// <summary>
		/// 属性１
		/// </summary>
		public string	lower_name;
		/// <summary>
		/// 部品数
		/// </summary>
		public int		n_balloons;

		/// <summary>
		/// Empty names with a count of zero mean no balloons have been counted.
		/// </summary>
		internal SxInfNumBalloons()
		{
			upper_name = "";
			lower_name = "";
			n_balloons = 0;
		}

		/// <summary>
		/// SxInfNumBalloonsクラスの新規インスタンスを作成します。
		/// </summary>
		/// <param name="inf">バルーン数の情報。</param>
		/// <remarks>コピーコンストラクタです。
		///		SxModelGetInfNumBalloonsByName、SxModelGetInfNumBalloonsByAttr
		///     メソッドでも作られます。</remarks>
		/// <seealso cref="SxModel.GetInfNumBalloonsByName"/>
		/// <seealso cref="SxModel.GetInfNumBalloonsByAttr"/>
		public SxInfNumBalloons(SxInfNumBalloons inf)
		{
			upper_name = inf.upper_name;
			lower_name = inf.lower_name;
			n_balloons = inf.n_balloons;
		}
	}
}
