/*
 * Pairs a segment with an fc_type code meant to hold one of the four constants; the default 0
 * matches none of them.
 */
namespace sxnet
{
/// <summary>
/// 上位演算実行内容
/// </summary>
	public class SxInfExecBoolean
	{
		public const int USUAL_FCSOLID = 1;
		public const int NON_MANIFOLD_FCSOLID = 2;
		public const int NO_BODY_FCSOLID = 3;
		public const int MULTI_BODY_FCSOLID = 4;
		public SxEntSeg seg;
		public int fc_type;

		internal SxInfExecBoolean()
		{
			this.seg = null;
			this.fc_type = 0;

		}

		public SxInfExecBoolean( SxInfExecBoolean inf )
		{
			if( inf.seg != null )
				this.seg = new SxEntSeg( inf.seg );
			else
				this.seg = null;

			this.fc_type = inf.fc_type;
		}
	}

}
