namespace sxnet
{
	/// <summary>
	/// 外部参照図形の個別情報を保持します。
	/// </summary>
	public class SxInfRefer
	{
		/// <summary>
		/// 外部参照図形の形式を取得または設定します。
		/// </summary>
		public const int KIND_OTHER_MODEL	= 0;	// 他モデルを参照
		/// <summary>
		/// 外部参照図形の形式を取得または設定します。
		/// </summary>
		public const int KIND_MY_MODEL		= 1;	// 自身を参照

		/// <summary>
		/// 外部参照図形の形式を取得または設定します。
		/// </summary>
		public int		kind;
		/// <summary>
		/// 図面のモデル座標系における基準点を取得または設定します。
		/// </summary>
		public SxPos	pos;
		/// <summary>
		/// 図面を回転して配置される角度を取得または設定します。
		/// </summary>
		public double	angle;
		/// <summary>
		/// 図面の拡大/縮小の倍率を取得または設定します。
		/// </summary>
		public double	scale;
		/// <summary>
		/// 図面の鏡像表示を取得または設定します。
		/// </summary>
		public bool		is_mirror;
		/// <summary>
		/// ﾌﾘｰ状態を取得または設定します。
		/// </summary>
		public bool		is_empty;

		/// <summary>
		/// 参照モデルの名称を取得または設定します。
		/// </summary>
		public string	ref_model_name;
		/// <summary>
		/// 参照図面の名称を取得または設定します。
		/// </summary>
		public string	ref_vs_name;

		internal int	id;

		internal SxInfRefer()
		{
			kind = KIND_OTHER_MODEL;
			pos = new SxPos();
			angle = 0;
			// Scale starts at 0.0 rather than 1.0, so a placement never set has no usable scale.
			scale = 0.0;
			is_mirror = false;
			is_empty = false;
			ref_model_name = "";
			ref_vs_name = "";
			id = 0;
		}

		/// <summary>
		/// SxInfReferクラスの新規インスタンスを作成します。
		/// </summary>
		/// <param name="inf">外部参照図形の個別情報</param>
		public SxInfRefer(SxInfRefer inf)
		{
			kind = inf.kind;
			pos = new SxPos(inf.pos);
			angle = inf.angle;
			scale = inf.scale;
			is_mirror = inf.is_mirror;
			is_empty = inf.is_empty;
			ref_model_name = inf.ref_model_name;
			ref_vs_name = inf.ref_vs_name;
			id = inf.id;
		}

		/// <summary>
		/// A null refer is never owned; otherwise only the ids are compared.
		/// </summary>
		internal bool isOwner(SxEntRefer refer)
		{
			if(refer == null) return(false);

			if(id == refer.Id) {
				return(true);
			}
			return(false);
		}
}
}
