/*
 * Holds the purchased-item data registered on a part: major and minor classification codes, serial
 * number, maker name, and the internal id of the owning part. The public constructor gives empty
 * values, the internal copy constructor duplicates another instance field by field, and isOwner
 * ties the data to a part by comparing that id with the part's Id.
 */
namespace sxnet
{
	/// <summary>
	/// ユーザや上位アプリケーションが部品に登録したメーカー提供品（購入部品）の情報を保持します。
	/// </summary>
	public class SxInfPurchased
	{
		/// <summary>大分類：指定なし</summary>
		public const int MJTYPE_NO_SPECIFY = 10;
		/// <summary>大分類：機械要素</summary>
		public const int MJTYPE_MECHANICAL_ELEMENT = 11;
		/// <summary>大分類：その他</summary>
		public const int MJTYPE_OTHER = 99;

		/// <summary>小分類：指定なし</summary>
		public const int MNTYPE_NO_SPECIFY = 10000;
		/// <summary>小分類：電動機</summary>
		public const int MNTYPE_ELECTRIC_MOTOR = 10001;
		/// <summary>小分類：油圧機器</summary>
		public const int MNTYPE_HYDRAULIC_DEVICE = 10002;
		/// <summary>小分類：空圧機器</summary>
		public const int MNTYPE_PNEUMATIC_DEVICE = 10003;
		/// <summary>小分類：指定なし（その他）</summary>
		public const int MNTYPE_NO_SPECIFY_OTHER = 10999;
		/// <summary>小分類：転がり軸受</summary>
		public const int MNTYPE_ROLLING_BEARING = 11000;
		/// <summary>小分類：送りねじ</summary>
		public const int MNTYPE_LEAD_SCREW = 11001;
		/// <summary>小分類：歯車</summary>
		public const int MNTYPE_GEAR = 11002;
		/// <summary>小分類：その他</summary>
		public const int MNTYPE_OTHER = 99000;

		// 設定コマンドの処理指定（..PROCMD）
		internal const int MJPCHS_SETTING = 1;
		internal const int MJPCHS_DELETE = 2;

		/// <summary>
		/// 大分類を取得または設定します。
		/// </summary>
		public int		major_type;
		/// <summary>
		/// 小分類を取得または設定します。
		/// </summary>
		public int		minor_type;
		/// <summary>
		/// 製番を取得または設定します。
		/// </summary>
		public string	serial_number;
		/// <summary>
		/// メーカー名を取得または設定します。
		/// </summary>
		public string	maker_name;

		/// <summary>
		/// Id of the part this data belongs to; isOwner matches on it alone, and a new instance
		/// holds 0.
		/// </summary>
		internal int pid;

		/// <summary>
		/// SxInfPurchasedクラスの新規インスタンスを作成します。
		/// </summary>
		public SxInfPurchased()
		{
			// The 0 defaults match none of the MJTYPE_ or MNTYPE_ constants, whose smallest values
			// are 10 and 10000, so an unset type can be told apart from a "no specify" one.
			major_type = 0;
			minor_type = 0;
			// Strings start empty, not null.
			serial_number = "";
			maker_name = "";
			pid = 0;
		}

		/// <summary>
		/// Copies pid too, so the copy answers isOwner for the same part as the source; a null
		/// source throws NullReferenceException.
		/// </summary>
		internal SxInfPurchased(SxInfPurchased inf)
		{
			major_type = inf.major_type;
			minor_type = inf.minor_type;
			serial_number = inf.serial_number;
			maker_name = inf.maker_name;
			pid = inf.pid;
		}

		internal bool isOwner(SxEntPart part)
		{
			// A null part gives false instead of throwing; otherwise only Id counts, e.g. pid 12
			// against a part with Id 12 gives true.
			if(part == null) return(false);
			if(pid == part.Id) {
				return(true);
			}
			return(false);
		}
	}
}
