/*
 * Records the finish of one machined face: roughness and related strings, a plane or curved
 * face_type, a coordinate system, named parameters and the face itself. Copying builds new objects
 * for each parameter, the coordinate system and a present face, and isOwner ties the record to an
 * entity by id.
 */
namespace sxnet
{
	internal class SxInfMachinedSurface
	{
		public class Param
		{
			public string pname;
			public double value;

			internal Param()
			{
				pname = "";
				value = 0.0;
			}

			internal Param( Param inf )
			{
				pname = inf.pname;
				value = inf.value;
			}
		};

		public const int FACE_TYPE_PLANE = 1;
		public const int FACE_TYPE_CURVED_SURFACE = 2;
		public int face_type;
		public string roughness;
		public string proway;
		public string streak;
		public SxCoordSys cs;
		public SxInfMachinedSurface.Param[] param_list;
		public SxFace face;
		internal int id;

		internal SxInfMachinedSurface()
		{
			roughness = "";
			proway = "";
			streak = "";
			// 0 is neither FACE_TYPE_PLANE nor FACE_TYPE_CURVED_SURFACE, so a fresh record has no
			// face type yet.
			face_type = 0;
			cs = new SxCoordSys();
			param_list = null;
			face = null;
			id = 0;
		}

		public SxInfMachinedSurface( SxInfMachinedSurface inf )
		{
			roughness = inf.roughness;
			proway = inf.proway;
			streak = inf.streak;
			face_type = inf.face_type;
			cs = new SxCoordSys( inf.cs );
			param_list = null;
			face = null;
			id = inf.id;

			if( inf.param_list != null )
			{
				this.param_list = new Param[inf.param_list.Length];
				for( int i = 0; i < param_list.Length; i++ )
				{
					this.param_list[i] = new Param( inf.param_list[i] );
				}
			}

			if( inf.face != null )
				this.face = new SxFace( inf.face );
		}

		internal bool isOwner( SxEnt ent )
		{
			if( ent != null )
			{
				if( id == ent.id )
				{
					return true;
				}
			}

			return false;
		}
	};

}
