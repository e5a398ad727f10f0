/*
 * Carries one collision result between two entities: the segments or parts involved, their faces,
 * positions and face numbers, a tolerance and an internal type code. The copy constructor builds a
 * new object for each non-null reference field and leaves null ones null.
 */
namespace sxnet
{
	public class SxInfCollision
	{
		public SxEntSeg seg1;
		public SxEntSeg seg2;
		public SxEntPart part1;
		public SxEntPart part2;
		internal SxEntSeg collision_seg;
		public SxFace face1;
		public SxFace face2;
		public SxPos pos1;
		public SxPos pos2;
		public double tol;
		internal int ctype;
		internal int faceno1;
		internal int faceno2;

		/// <summary>
		/// Every reference starts null and every number zero, so readers must check each entity,
		/// face or position for null before use.
		/// </summary>
		internal SxInfCollision()
		{
			seg1 = null;
			seg2 = null;
			part1 = null;
			part2 = null;
			collision_seg = null;
			face1 = null;
			face2 = null;
			pos1 = null;
			pos2 = null;
			tol = 0.0;
			ctype = 0;
			faceno1 = 0;
			faceno2 = 0;
		}

		/// <summary>
		/// inf itself must not be null; each object field goes through its own type's copy
		/// constructor only when present, while tol, ctype and the face numbers are assigned
		/// directly.
		/// </summary>
		public SxInfCollision( SxInfCollision inf )
		{
			if( inf.seg1 != null )
				this.seg1 = new SxEntSeg( inf.seg1 );
			else
				this.seg1 = null;

			if( inf.seg2 != null )
				this.seg2 = new SxEntSeg( inf.seg2 );
			else
				this.seg2 = null;

			if( inf.part1 != null )
				this.part1 = new SxEntPart( inf.part1 );
			else
				this.part1 = null;

			if( inf.part2 != null )
				this.part2 = new SxEntPart( inf.part2 );
			else
				this.part2 = null;

			if( inf.collision_seg != null )
				this.collision_seg = new SxEntSeg( inf.collision_seg );
			else
				this.collision_seg = null;

			if( inf.face1 != null )
				this.face1 = new SxFace( inf.face1 );
			else
				this.face1 = null;

			if( inf.face2 != null )
				this.face2 = new SxFace( inf.face2 );
			else
				this.face2 = null;

			if( inf.pos1 != null )
				this.pos1 = new SxPos( inf.pos1 );
			else
				this.pos1 = null;

			if( inf.pos2 != null )
				this.pos2 = new SxPos( inf.pos2 );
			else
				this.pos2 = null;

			tol = inf.tol;
			ctype = inf.ctype;
			faceno1 = inf.faceno1;
			faceno2 = inf.faceno2;
		}
	}

}
