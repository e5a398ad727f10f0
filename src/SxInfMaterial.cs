/*
 * Holds a material's name, ID, specific gravity and internal dif, spe, shi and alpha values, with
 * a copy constructor and an ownership test by id.
 */
namespace sxnet
{
	/// <summary>
	/// マテリアルの個別の情報を保持します。
	/// </summary>
	public class SxInfMaterial
	{
		/// <summary>
		/// 名称を取得または設定するプロパティです。
		/// 最大20文字。
		/// </summary>
		public string	name;
		/// <summary>
		/// 材料IDを取得または設定するプロパティです。
		/// 最大30文字。
		/// </summary>
		public string	matid;
		/// <summary>
		/// 比重を取得または設定するプロパティです。
		/// </summary>
		public double	spe_grav;

		internal int[]	dif;
		internal int[]	spe;
		internal int	shi;
		internal int	alpha;

		internal int id;


		internal SxInfMaterial()
		{
			name = "";
			matid = "";
			spe_grav = 1.0;
			dif = new int[4];
			spe = new int[4];
			shi = 0;
			alpha = 0;
			id = 0;
		}

		/// <summary>
		/// SxInfMaterialクラスの新規インスタンスを作成します。
		/// </summary>
		/// <param name="mat">マテリアルの個別の情報</param>
		public SxInfMaterial(SxInfMaterial mat)
		{
			name = mat.name;
			matid = mat.matid;
			spe_grav = mat.spe_grav;
			// The copy always gets fresh four-element arrays, so it never shares dif or spe with
			// mat; the loops run over mat's lengths, so those arrays must hold at most four
			// entries.
			dif = new int[4];
			spe = new int[4];
			for(int i=0; i<mat.dif.Length; i++) {
				dif[i] = mat.dif[i];
			}
			for(int i=0; i<mat.spe.Length; i++) {
				spe[i] = mat.spe[i];
			}

			shi = mat.shi;
			alpha = mat.alpha;
			id = mat.id;
		}

		internal bool isOwner(SxEnt ent)
		{
			if(ent == null) return(false);

			if(id == ent.Id) {
				return(true);
			}
			return(false);
		}
	}
}
