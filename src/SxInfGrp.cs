namespace sxnet
{
	/// <summary>
	/// グループの個別情報を定義します。
	/// </summary>
	public class SxInfGrp
	{
		/// <summary>
		/// 名称を取得するプロパティです。
		/// </summary>
		public string name;

		/// <summary>
		/// コメントを取得するプロパティです。
		/// </summary>
		public string comment;

		/// <summary>
		/// The group id is internal and serves only for matching in isOwner.
		/// </summary>
		internal int id;


		internal SxInfGrp()
		{
			name = "";
			comment = "";
			id = 0;
		}

		/// <summary>
		///    SxInfGrpクラスの新規インスタンスを作成します。
		/// </summary>
		/// <param name="inf">グループの個別情報。</param>
		public SxInfGrp(SxInfGrp inf)
		{
			name = inf.name;
			comment = inf.comment;
			id = inf.id;
		}

		/// <summary>
		/// A null group is never owned; otherwise only the ids are compared.
		/// </summary>
		internal bool isOwner(SxEntGrp grp)
		{
			if(grp == null) return(false);
			if(id == grp.Id) {
				return(true);
			}
			return(false);
		}
	}
}
