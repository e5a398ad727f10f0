namespace sxnet
{
	/// <summary>
	/// 線分の色属性を検索するための情報
	/// </summary>
	public class SxInfSearchColor
	{
		/// <summary>
		/// 対象色属性(要素数 32)
		///	色番号と同じインデックスの要素
		///	使用手引書 番号と色 で定義されている
		/// </summary>
		public bool[]	status;

		/// <summary>
		/// SxInfSearchColorクラスの新規インスタンスを作成します。
		/// </summary>
		public SxInfSearchColor() : base()
		{
			// Thirty-two flags, indexed by colour number; all start false so that no colour is
			// selected.
			status = new bool[32];
			for(int i=0; i<status.Length; i++) {
				status[i] = false;
			}
		}

		/// <summary>
		/// すべての対象色属性を指定した値に設定します。
		/// </summary>
		public void reset(bool onoff)
		{
			// Sets every colour flag at once; true selects all colours and false clears them all.
			for(int i=0; i<status.Length; i++) {
				status[i] = onoff;
			}
		}
	}
}
