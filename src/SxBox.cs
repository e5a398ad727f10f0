/*
 * Holds an axis-aligned box as min and max corners plus an internal id that isOwner matches
 * against an entity's Id; the two-point constructor keeps min at or below max on every axis.
 */
namespace sxnet
{
	public class SxBox
	{
		public SxPos min;
		public SxPos max;
		internal int id;

		public SxBox()
		{
			min = new SxPos();
			max = new SxPos();
			id = 0;
		}
		/// <summary>
		/// Each axis is ordered on its own, so corners can mix points: p1=(3,1,5), p2=(0,4,5) gives
		/// min=(0,1,5), max=(3,4,5).
		/// </summary>
		public SxBox( SxPos p1, SxPos p2 )
		{
			min = new SxPos();
			max = new SxPos();
			if( p1.x < p2.x )
			{
				min.x = p1.x;
				max.x = p2.x;
			}
			else
			{
				min.x = p2.x;
				max.x = p1.x;
			}
			if( p1.y < p2.y )
			{
				min.y = p1.y;
				max.y = p2.y;
			}
			else
			{
				min.y = p2.y;
				max.y = p1.y;
			}
			if( p1.z < p2.z )
			{
				min.z = p1.z;
				max.z = p2.z;
			}
			else
			{
				min.z = p2.z;
				max.z = p1.z;
			}
			id = 0;
		}
		public SxBox( SxBox box )
		{
			min = new SxPos( box.min );
			max = new SxPos( box.max );
			id = box.id;
		}

		internal bool isOwner( SxEnt ent )
		{
			if( ent != null )
			{
				if( id == ent.Id )
				{
					return true;
				}
			}

			return false;
		}
	}
}
