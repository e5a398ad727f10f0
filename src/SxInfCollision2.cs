/*
 * Groups an array of collision records with an array of parts; both stay null until assigned.
 */
namespace sxnet
{
	public class SxInfCollision2
	{
		public SxInfCollision[] collisionlist;
		public SxEntPart[] errpartlist;

		internal SxInfCollision2()
		{
			collisionlist = null;
			errpartlist = null;
		}

		/// <summary>
		/// New arrays of the same length are made, but they hold the same element references, so
		/// editing a record through the copy also edits the source.
		/// </summary>
		public SxInfCollision2( SxInfCollision2 inf )
		{
			if( inf.collisionlist != null )
			{
				this.collisionlist = new SxInfCollision[inf.collisionlist.Length];

				for( int i = 0; i < inf.collisionlist.Length; i++ )
				{
					this.collisionlist[i] = inf.collisionlist[i];
				}
			}
			else
				this.collisionlist = null;

			if( inf.errpartlist != null )
			{
				this.errpartlist = new SxEntPart[inf.errpartlist.Length];

				for( int i = 0; i < inf.errpartlist.Length; i++ )
				{
					this.errpartlist[i] = inf.errpartlist[i];
				}
			}
			else
				this.errpartlist = null;
		}
	}

}
