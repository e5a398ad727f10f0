/*
 * Describes a print sheet by number, size name, orientation and a twenty-entry dinfo array whose
 * first two entries are the sheet's width and height; the size-based constructor fills those two
 * from a named A or B size, or takes them from the caller for XY.
 */
namespace sxnet
{
	/// <summary>
	/// プリント用紙の情報を保持する構造体です。
	/// </summary>
	public class SxInfPrint
	{
		/// <summary>
		/// 用紙の番号を取得するプロパティです。
		/// </summary>
		public int		no;
		/// <summary>
		/// 用紙のサイズを取得するプロパティです。
		/// "A0".."A6"  "B1".."B7"  "XY"
		/// </summary>
		public string	size;
		/// <summary>
		/// 用紙の方向を取得するプロパティです。
		/// vertical はA4縦を意味します。
		/// </summary>
		public bool		vertical;
		/// <summary>
		/// 用紙の大きさを取得するプロパティです。
		/// </summary>
		public double[]	dinfo;

		internal SxInfPrint()
		{
			no = 0;
			size = "";
			vertical = false;
			dinfo = new double[20];
		}

		/// <summary>
		/// SxInfPrintクラスの新規インスタンスを作成します。
		/// </summary>
		/// <param name="inf">プリント用紙の情報。</param>
		/// <remarks>コピーコンストラクタです。</remarks>
		public SxInfPrint(SxInfPrint inf)
		{
			no = inf.no;
			size = inf.size;
			vertical = inf.vertical;
			dinfo = new double[20];
			// The loop runs over inf.dinfo's length, so the source must hold at most twenty
			// entries.
			for(int i=0; i<inf.dinfo.Length; i++) {
				dinfo[i] = inf.dinfo[i];
			}
		}

		/// <summary>
		/// SxInfPrintクラスの新規インスタンスを作成します。
		/// </summary>
		/// <param name="size">"A0".."A6" "B1".."B7" "XY"</param>
		/// <param name="vertical">trueならばA4縦です。</param>
		/// <param name="dinfo">用紙サイズをｘｙで指定してください。</param>
		public SxInfPrint(string size, bool vertical, double[] dinfo)
		{
			no = 0;
			this.dinfo = new double[20];
			// Copies only as many entries as both arrays hold, so a shorter or longer caller array
			// is accepted; entries after index 1 keep the caller's values.
			for(int i =0; i < this.dinfo.Length && i < dinfo.Length; i++) {
				this.dinfo[i] = dinfo[i];
			}
			double x, y;
			this.size = size;
			this.vertical = vertical;
			// Named sizes give landscape dimensions in millimetres, longer side first.
			switch(size) {
			case "A0":
				x = 1189.0;
				y = 841.0;
				break;
			case "A1":
				x = 841.0;
				y = 594.0;
				break;
			case "A2":
				x = 594.0;
				y = 420.0;
				break;
			case "A3":
				x = 420.0;
				y = 297.0;
				break;
			case "A4":
				x = 297.0;
				y = 210.0;
				break;
			case "A5":
				x = 210.0;
				y = 148.0;
				break;
			case "A6":
				x = 148.0;
				y = 105.0;
				break;
			case "B1":
				x = 1030.0;
				y = 728.0;
				break;
			case "B2":
				x = 728.0;
				y = 515.0;
				break;
			case "B3":
				x = 515.0;
				y = 364.0;
				break;
			case "B4":
				x = 364.0;
				y = 257.0;
				break;
			case "B5":
				x = 257.0;
				y = 182.0;
				break;
			case "B6":
				x = 182.0;
				y = 128.0;
				break;
			case "B7":
				x = 128.0;
				y = 91.0;
				break;
			case "XY":
				// XY needs dinfo to hold at least two entries, and vertical is not applied to it.
				x = dinfo[0];
				y = dinfo[1];
				break;
			default:
				throw SxException.createException(3);
			}
			// For named sizes, vertical swaps the pair: A4 vertical gives dinfo[0]=210 and
			// dinfo[1]=297, otherwise 297 and 210.
			if(size != "XY") {
				if(vertical) {		// 縦型
					this.dinfo[0] = y;
					this.dinfo[1] = x;
				} else {			// 横型
					this.dinfo[0] = x;
					this.dinfo[1] = y;
				}
			}
		}
	}
}
