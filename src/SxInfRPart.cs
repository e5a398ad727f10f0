namespace sxnet
{
	/// <summary>
	/// 関連部品の個別情報を保持します。
	/// </summary>
	public class SxInfRPart
	{
		/// <summary>
		/// 名称を取得または設定します。
		/// </summary>
		public string	name;
		/// <summary>
		/// コメントを取得または設定します。
		/// </summary>
		public string	comment;
		/// <summary>
		/// 参照部品の左コーナー位置を取得または設定します。
		/// </summary>
		public SxPos	pos;
		/// <summary>
		/// 参照部品の設置角度を取得または設定します。
		/// </summary>
		public double	angle;
		/// <summary>
		/// 鏡像表示かを取得または設定します。
		/// </summary>
		public bool		is_mirror;

		/// <summary>
		/// 参照モデルの名称を取得または設定します。
		/// </summary>
		public string	ref_model_name;
		/// <summary>
		/// 参照図面の名称を取得または設定します。
		/// </summary>
		public string	ref_vs_name;
		/// <summary>
		/// ３Ｄ部品を取得または設定します。
		/// </summary>
		public string	part3d_name;


		internal int id;

		/// <summary>
		/// SxInfRPartクラスの新規インスタンスを作成します。
		/// </summary>
		internal SxInfRPart()
		{
			name = "";
			comment = "";
			// The position starts null and the copy keeps null as null.
			pos = null;
			angle = 0.0;
			ref_model_name = "";
			ref_vs_name = "";
			is_mirror = false;
			part3d_name = "";
			id = 0;
		}

		/// <summary>
		/// SxInfRPartクラスの新規インスタンスを作成します。
		/// </summary>
		/// <param name="inf">関連部品の個別情報</param>
		public SxInfRPart(SxInfRPart inf)
		{
			name = inf.name;
			comment = inf.comment;
			if(inf.pos != null) {
				pos = new SxPos(inf.pos);
			}
			else {
				pos = null;
			}
			angle = inf.angle;
			ref_model_name = inf.ref_model_name;
			ref_vs_name = inf.ref_vs_name;
			is_mirror = inf.is_mirror;
			part3d_name = inf.part3d_name;
			id = inf.id;
		}

		/// <summary>
		/// Ownership is decided by the related-part id alone.
		/// </summary>
		internal bool isOwner(SxEntRPart rpart)
		{
			if(rpart == null) return(false);
			if(id == rpart.Id) {
				return(true);
			}
			return(false);
		}
}
}
