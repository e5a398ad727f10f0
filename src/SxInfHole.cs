/*
 * Describes one hole: its names, a coordinate system, a list of named numeric parameters, its
 * faces, thread and tap numbers and a through flag. The copy constructor gives the copy its own
 * coordinate system and a new object for every parameter and face, and isOwner links the record to
 * an entity by matching ids.
 */
namespace sxnet
{
	public class SxInfHole
	{
/// <summary>
/// 穴情報の内容パラメータ
/// </summary>
		public class Param
		{
			public string pname;
			public double value;
			public string pname_raw;

			internal Param()
			{
				pname = "";
				value = 0.0;
				pname_raw = "";
			}

			internal Param( Param inf )
			{
				this.pname = inf.pname;
				this.value = inf.value;
				this.pname_raw = inf.pname_raw;
			}
		};

		public string name;
		public string detail_name;
		public string pattern_name;
		internal string hole_yobi;
		internal string hole_type;
		public SxCoordSys cs;
		internal int modeltype;
		public SxInfHole.Param[] param_list;
		public SxFace[] face_list;
		internal int id;
		public int hole_number;
		public int tap_type;
		public int num_th;
		public int dir_th;
		public string d_type;
		public bool penetrate;
		public string u_name;


		internal SxInfHole()
		{
			name = "";
			detail_name = "";
			pattern_name = "";
			hole_yobi = "";
			hole_type = "";
			modeltype = 0;
			// cs is never null after construction, unlike param_list and face_list, which stay
			// null until filled.
			cs = new SxCoordSys();
			param_list = null;
			face_list = null;
			id = 0;
			hole_number = 0;
			tap_type = 0;
			num_th = 0;
			dir_th = 0;
			d_type = "";
			penetrate = false;
			u_name = "";
		}

		public SxInfHole( SxInfHole inf )
		{
			this.name = inf.name;
			this.detail_name = inf.detail_name;
			this.pattern_name = inf.pattern_name;
			this.hole_yobi = inf.hole_yobi;
			this.hole_type = inf.hole_type;
			this.modeltype = inf.modeltype;
			this.cs = new SxCoordSys( inf.cs );
			// Both lists stay null in the copy when the source lists are null; otherwise they are
			// rebuilt below with matching lengths.
			this.param_list = null;
			this.face_list = null;
			this.id = inf.id;
			this.hole_number = inf.hole_number;
			this.tap_type = inf.tap_type;
			this.num_th = inf.num_th;
			this.dir_th = inf.dir_th;
			this.d_type = inf.d_type;
			this.penetrate = inf.penetrate;
			this.u_name = inf.u_name;

			// Every element must be non-null, because Param's copy constructor reads the fields of
			// the element it is given.
			if( inf.param_list != null )
			{
				this.param_list = new Param[inf.param_list.Length];
				for( int i = 0; i < param_list.Length; i++ )
				{
					this.param_list[i] = new Param( inf.param_list[i] );
				}
			}

			if( inf.face_list != null )
			{
				this.face_list = new SxFace[inf.face_list.Length];

				for(int i=0; i<this.face_list.Length; i++)
				{
					this.face_list[i] = new SxFace( inf.face_list[i] );
				}
			}
		}

		/// <summary>
		/// True only when ent is non-null and its id equals this record's id; with the default id
		/// of 0, any entity whose id is 0 matches.
		/// </summary>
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
	}

}
