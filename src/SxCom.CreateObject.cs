/*
 * Turns parsed XML elements, one per call, into CAD data objects held on the SxCom instance.
 * createObject switches on the element name, reads that element's attributes, and stores the new
 * object in a field for the current item. Most cases also append the object to an SxObjArray list
 * that is created the first time it is needed. The fields and lists persist between calls, so an
 * element can attach to objects that earlier elements built. Some container elements set lists,
 * attributes or counters back to null or zero so that the children after them start fresh.
 * Attribute text becomes numbers through Int32.Parse and Double.Parse, and becomes flags through
 * comparison with "0" or "1".
 */
using System;
using System.Globalization;

namespace sxnet
{
	/// <summary>
	/// .NET-CADransort 拡張用統合構造体　SxXmlAttrArrayクラスとSxXmlValueをやり取りする
	/// </summary>
	internal partial class SxCom
	{
		#region "=== CreatObject ==="

		/// <summary>
		/// Builds the object for one XML element from its attributes. It is called once per
		/// element, in document order. Results are kept in instance fields, not returned, so later
		/// elements build on earlier ones: lists grow across calls, and some elements clear state
		/// so the children that follow start fresh. Reordering elements or cases changes which
		/// object a child attaches to. Attributes read with Int32.Parse or Double.Parse must hold
		/// numbers, and Double.Parse reads them in the invariant culture.
		/// </summary>
		internal void createObject(String xml_element, SxXmlAttrArray attributes)
		{
			// There is no default branch, so an element name not listed here leaves every field
			// and list unchanged. The match is exact and case-sensitive, because a C# string
			// switch compares with ordinary ordinal string equality. Inside each case, an
			// attribute that Int32.Parse or Double.Parse reads must hold a number. A value that is
			// missing or not numeric throws, and fields assigned before that point keep their new
			// values.
			switch(xml_element) {
				case "icadsx_msg":
					// The invariant culture makes "1.5" read as 1.5 on every machine. Under a
					// culture that uses a comma as its decimal separator, the same text would
					// parse differently or fail without it. version is a double, so an integer
					// value such as "2" is stored as 2.0.
					version = Double.Parse(attributes["version"], CultureInfo.InvariantCulture);
					break;

					#region << GEOMETRY CONSTRUCTOR >>
				// Each sx_pos creates a new SxPos and appends it, and the pos field keeps only the
				// newest one. pos_list keeps growing until an element sets it back to null. The
				// lead line, sx_init_pos_list, the arrow and indicator drafts, the collision and
				// the selection elements all do this. Points therefore collect for whichever of
				// those elements came most recently.
				case "sx_pos":
					pos = new SxPos();
					pos.x = Double.Parse(attributes["x"], CultureInfo.InvariantCulture);
					pos.y = Double.Parse(attributes["y"], CultureInfo.InvariantCulture);
					pos.z = Double.Parse(attributes["z"], CultureInfo.InvariantCulture);
					// The list is created only on first use. pos_list is null until the first
					// point arrives and again after every reset, so a container with no sx_pos
					// children leaves it null and does not leave it empty.
					if (pos_list == null)
					pos_list = new SxObjArray();
					pos_list.addElement(pos);
					break;

				// A pose is not appended to any list, so each sx_pose replaces the previous one in
				// the pose field. scrnno is filled from the attribute named pdno, not from one
				// named scrnno. All six values are parsed as integers, and a missing attribute
				// makes Int32.Parse throw after pose has already been replaced.
				case "sx_pose":
					pose = new SxPose();
					pose.scrnno = Int32.Parse(attributes["pdno"]);
					pose.mdfy = Int32.Parse(attributes["mdfy"]);
					pose.entid1 = Int32.Parse(attributes["entid1"]);
					pose.prmno1 = Int32.Parse(attributes["prmno1"]);
					pose.entid2 = Int32.Parse(attributes["entid2"]);
					pose.prmno2 = Int32.Parse(attributes["prmno2"]);
					break;

				// Vectors collect in vec_list the same way points collect in pos_list. No case in
				// this method clears vec_list, so it keeps growing across every sx_vec that this
				// instance sees.
				case "sx_vec":
					vec = new SxVec();
					vec.x = Double.Parse(attributes["x"], CultureInfo.InvariantCulture);
					vec.y = Double.Parse(attributes["y"], CultureInfo.InvariantCulture);
					vec.z = Double.Parse(attributes["z"], CultureInfo.InvariantCulture);
					if (vec_list == null)
					vec_list = new SxObjArray();
					vec_list.addElement(vec);

					break;

				// The kind attribute chooses which of the five SxEnt subclasses is built. Only the
				// part kind reads an extra attribute, part_id, and it writes that value before the
				// object is stored in ent. The type, id, prmno and is3d assignments after the
				// inner switch are shared by all five classes.
				case "sx_ent":
					int kind = Int32.Parse(attributes["kind"]);
					switch(kind) {
						case (int)SxDefS.Ent.SEG:
							ent = new SxEntSeg();
							break;
						case (int)SxDefS.Ent.GRP:
							ent = new SxEntGrp();
							break;
						case (int)SxDefS.Ent.PART:
							SxEntPart ent_part = new SxEntPart();
							ent_part.part_id = Int32.Parse(attributes["part_id"]);
							ent = ent_part;
							break;
						case (int)SxDefS.Ent.REFER:
							ent = new SxEntRefer();
							break;
						case (int)SxDefS.Ent.RPART:
							ent = new SxEntRPart();
							break;
					}
					ent.type = Int32.Parse(attributes["type"]);
					ent.id = Int32.Parse(attributes["id"]);
					ent.prmno = Int32.Parse(attributes["prmno"]);
					// dim is compared as text, not parsed. Only the exact string "0" gives a 2D
					// entity, and any other text, including "00", "2" or an empty string, sets
					// is3d to true.
					if (attributes["dim"] == "0")
					ent.is3d = false;
					else
					ent.is3d = true;

					// Every entity built here is appended to entlist. sx_inf_select and
					// sx_inf_select_hitinf set entlist to null, so the entities that come after
					// one of them form a new list.
					if (entlist == null)
					entlist = new SxObjArray();
					entlist.addElement(ent);
					// While a part tree node is being filled, the entity is linked to it. The as
					// cast yields null for anything that is not an SxEntPart, so a segment or
					// group that arrives after a part overwrites the link with null. The last
					// sx_ent seen while work_parttree is set decides entpart.
					if (work_parttree != null)
					work_parttree.entpart = ent as SxEntPart;

					break;

				// entx is not appended to any list. Only the most recent sx_entx survives in the
				// entx field, and all four numbers must parse as integers.
				case "sx_entx":
					entx = new SxEntx();
					entx.prmno = Int32.Parse(attributes["prmno"]);
					entx.faceno = Int32.Parse(attributes["faceno"]);
					entx.edgeno = Int32.Parse(attributes["edgeno"]);
					entx.csgsol = Int32.Parse(attributes["csgsol"]);
					break;

				// entinf is replaced before any attribute is read. If one of the parses below
				// throws, the field is left pointing at a new, mostly unfilled object, and that
				// object is never added to entinf_list.
				case "sx_entinf":
					entinf = new SxInfEnt();
					// These locals, like every local declared in a case here, share the scope of
					// the whole switch block. No other case can declare a local with the same
					// name, such as kind, dim, type or layer, without a compile error.
					int entinf_kind = Int32.Parse(attributes["kind"]);
					int userid = Int32.Parse(attributes["userid"]);
					int dim = Int32.Parse(attributes["dim"]);
					int vswfno = Int32.Parse(attributes["vswfno"]);
					int layer = Int32.Parse(attributes["layer"]);
					int type = Int32.Parse(attributes["type"]);
					int visi = Int32.Parse(attributes["visi"]);
					int is_25d = Int32.Parse(attributes["is_25d"]);
					int member_kind = Int32.Parse(attributes["member_kind"]);
					int prim_num = Int32.Parse(attributes["prim_num"]);
					int ent_len = Int32.Parse(attributes["ent_len"]);
					int model_id = Int32.Parse(attributes["model_id"]);
					int grp_kind = Int32.Parse(attributes["grp_kind"]);
					int cg_attr = Int32.Parse(attributes["cg_attr"]);
					int profile_attr = Int32.Parse(attributes["profile_attr"]);
					int is_transparent = Int32.Parse(attributes["is_transparent"]);
					int parts_id = Int32.Parse(attributes["parts_id"]);
					int arrow_id = Int32.Parse(attributes["arrow_id"]);
					int body_type = Int32.Parse(attributes["body_type"]);
					// Only the exact text "1" marks the entry as a draft, and "0", "2" or any
					// other text gives false. This is the reverse of the dim test in sx_ent, where
					// "0" is the only special value.
					if (attributes["is_draft"] == "1")
					entinf.is_draft = true;
					else
					entinf.is_draft = false;

					int vwtype = Int32.Parse(attributes["vwtype"]);
					int fc_state = Int32.Parse(attributes["fc_state"]);
					// The raw kind is rewritten to an ItemType value in the same variable. SEG,
					// BLOCK_REF and STANDARD_PARTS all collapse to ItemType.SEG, so that
					// distinction is lost in entinf.kind. Kinds not listed here keep their raw
					// EntInfKind number, so kind can hold a value from either enumeration.
					switch(entinf_kind) {
						case (int)SxDefS.EntInfKind.SEG:
						case (int)SxDefS.EntInfKind.BLOCK_REF:
						case (int)SxDefS.EntInfKind.STANDARD_PARTS:
							entinf_kind = (int)SxDefS.ItemType.SEG;
							break;

						case (int)SxDefS.EntInfKind.GRP:
							// A group becomes ItemType.GRP only when grp_kind equals GrpKind.GRP,
							// and every other grp_kind value gives RGRP. grp_kind itself is still
							// stored unchanged further down, so callers can tell the group kinds
							// apart from it.
							if (grp_kind == (int)SxDefS.GrpKind.GRP)
							entinf_kind = (int)SxDefS.ItemType.GRP;
							else
							entinf_kind = (int)SxDefS.ItemType.RGRP;
							break;

						case (int)SxDefS.EntInfKind.PART:
							entinf_kind = (int)SxDefS.ItemType.PART;
							break;

						case (int)SxDefS.EntInfKind.DIM:
							entinf_kind = (int)SxDefS.ItemType.DIM;
							break;
					}

					entinf.kind = entinf_kind;
					entinf.userid = userid;
					entinf.dim = dim;
					// vswfno is shared. When dim equals I3D it is a wireframe number (wf) of the 3D
					// side. Otherwise it is a view-space number (vs) of a drawing, and the other of
					// the two stays null.
					if ((int)SxDefS.ItemDim.I3D != dim) {
						entinf.vs = new SxVS();
						// model_id and vwtype go into whichever of vs or wf is created. model_id
						// is also copied again into the separate entinf.model built below.
						entinf.vs.model_id = model_id;
						entinf.vs.vsno = vswfno;
						entinf.vs.type = vwtype;
					}
					else {
						entinf.wf = new SxWF();
						entinf.wf.model_id = model_id;
						entinf.wf.wfno = vswfno;
						entinf.wf.type = vwtype;
					}

					entinf.layer = layer;
					entinf.type = type;
					// visi and is_25d treat zero as false and every other number, negatives
					// included, as true. For example, "-1" gives true and "0" gives false.
					if (visi == 0)
					entinf.visi = false;
					else
					entinf.visi = true;
					if (is_25d == 0)
					entinf.is_25d = false;
					else
					entinf.is_25d = true;
					entinf.member_kind = member_kind;
					entinf.prim_num = prim_num;
					entinf.ent_len = ent_len;

					// A separate SxModel is created for entinf.model, even though vs or wf already
					// carries the same model_id, so the two objects are built independently.
					entinf.model = new SxModel();
					entinf.model.model_id = model_id;
					entinf.grp_kind = grp_kind;
					entinf.cg_attr = cg_attr;
					entinf.profile_attr = profile_attr;
					// is_transparent follows the same rule as visi, so any nonzero number gives
					// true.
					if (is_transparent != 0)
					entinf.is_transparent = true;
					else
					entinf.is_transparent = false;
					// A part reference is built only when both parts_id and arrow_id are nonzero;
					// if either is 0, entinf.part is not assigned here. For parts_id 12 and
					// arrow_id 5, the part gets id 5 and part_id 12, with prmno 0, is3d true, and
					// type fixed to ENTITY.PART.
					if (parts_id != 0 && arrow_id != 0) {
						SxEntPart entpart = new SxEntPart();
						entpart.id = arrow_id;
						entpart.part_id = parts_id;
						entpart.type = (int)SxDefS.ENTITY.PART;
						entpart.prmno = 0;
						entpart.is3d = true;
						entinf.part = entpart;
					}

					entinf.body_type = body_type;
					// id is parsed straight into the object, after every other field. A bad id
					// throws once the rest of the object is filled but before it reaches
					// entinf_list.
					entinf.id = Int32.Parse(attributes["id"]);
					entinf.fc_state = fc_state;

					// The append is the last step, so any parse failure above throws before it.
					// entinf_list therefore holds only entries whose attributes were all read
					// successfully.
					if (entinf_list == null)
					entinf_list = new SxObjArray();
					entinf_list.addElement(entinf);
					break;
					#endregion

					#region << OPEN BOX CONSTRUCTOR >>
				// The first corner comes from x1, y1 and z1, and the second from x2, y2 and z2.
				// This code does not sort the coordinates, so min_pos holds the first corner
				// whatever its values are. For example, x1 "10" and x2 "2" make min_pos.x 10.
				case "sx_box":
					SxPos min_pos = new SxPos();
					SxPos max_pos = new SxPos();
					min_pos.x = Double.Parse(attributes["x1"], CultureInfo.InvariantCulture);
					min_pos.y = Double.Parse(attributes["y1"], CultureInfo.InvariantCulture);
					min_pos.z = Double.Parse(attributes["z1"], CultureInfo.InvariantCulture);
					max_pos.x = Double.Parse(attributes["x2"], CultureInfo.InvariantCulture);
					max_pos.y = Double.Parse(attributes["y2"], CultureInfo.InvariantCulture);
					max_pos.z = Double.Parse(attributes["z2"], CultureInfo.InvariantCulture);
					box = new SxBox(min_pos, max_pos);
					// id is set after SxBox is constructed, so it is not among the values the
					// constructor receives.
					box.id = Int32.Parse(attributes["id"]);

					if (box_list == null)
					box_list = new SxObjArray();
					box_list.addElement(box);
					break;
					#endregion

					#region << MACHINE PART INF CONSTRUCTOR >>
				// Starts a machine part description. Its arrays are sized here from n_vars and
				// n_yobi, and the sx_mpinf_var_table and sx_mpinf_model_name children fill them
				// row by row. Those children must follow this element and come before the next
				// sx_mpinf, because each sx_mpinf replaces machine_part_inf and resets the row
				// counter.
				case "sx_mpinf":
					machine_part_inf = new SxFileMachinePartInf();
					machine_part_inf.jis_name = attributes["jis_name"];
					machine_part_inf.name = attributes["name"];
					machine_part_inf.name_ext = attributes["name_ext"];
					machine_part_inf.comment = attributes["comment"];
					machine_part_inf.comment_ext = attributes["comment_ext"];
					machine_part_inf.holeatr = attributes["holeatr"];
					machine_part_inf.trough_hole = attributes["through_hole"];
					machine_part_inf.render_mode = attributes["render_mode"];
					machine_part_inf.primattr = attributes["primattr"];
					machine_part_inf.centerline = attributes["centerline"];
					int n_vars = Int32.Parse(attributes["n_vars"]);
					int n_yobi = Int32.Parse(attributes["n_yobi"]);
					// With n_vars 3 and n_yobi 2, var_names and var_equs get 3 slots each,
					// var_values is a 2 by 4 table and model_names gets 2 slots. The extra column
					// in var_values is column 0, which sx_mpinf_var_table fills with the pattern
					// name. A negative count makes the array creation throw.
					machine_part_inf.var_names = new String[n_vars];
					machine_part_inf.var_equs = new String[n_vars];
					machine_part_inf.var_values = new String[n_yobi, n_vars + 1];
					machine_part_inf.model_names = new String[n_yobi];
					machine_part_inf.pos = new SxPos();
					machine_part_inf.pos.x = Double.Parse(attributes["x"], CultureInfo.InvariantCulture);
					machine_part_inf.pos.y = Double.Parse(attributes["y"], CultureInfo.InvariantCulture);
					machine_part_inf.pos.z = Double.Parse(attributes["z"], CultureInfo.InvariantCulture);
					// is_2d and is_3d are true for any text other than exactly "0". This is the
					// opposite of is_draft in sx_entx_entinf, where only "1" counts as true.
					if (attributes["is_2d"] != "0")
					machine_part_inf.is_2d = true;
					else
					machine_part_inf.is_2d = false;
					if (attributes["is_3d"] != "0")
					machine_part_inf.is_3d = true;
					else
					machine_part_inf.is_3d = false;
					// hole_number is the only string here with a fallback: a null value becomes
					// "0". Every other string attribute is stored exactly as the attribute array
					// returns it, null included.
					machine_part_inf.hole_number = attributes["hole_number"];
					if (machine_part_inf.hole_number == null)
					machine_part_inf.hole_number = "0";
					machine_part_inf.bheight = attributes["bheight"];
					machine_part_inf.change_thread_line = attributes["change_thread_line"];
					machine_part_inf.hole_csv_ver = Int32.Parse(attributes["hole_csv_ver"]);
					// Resets the row counter, so the first sx_mpinf_var_table of this part writes
					// row 0 of var_values.
					mpi_cnt = 0;
					break;

				// sx_mpinf_var and sx_mpinf_var_equ only reset the column counter. This method
				// reads none of their attributes.
				case "sx_mpinf_var":
					mpi_var_cnt = 0;
					break;
				case "sx_mpinf_var_equ":
					mpi_var_cnt = 0;
					break;

				// Each table row writes its pattern into column 0 of row mpi_cnt and then advances
				// both counters. With n_yobi 2, the first row goes to row 0 and the second to row
				// 1. A third sx_mpinf_var_table would index row 2 and throw
				// IndexOutOfRangeException. An sx_mpinf must come first, or machine_part_inf is
				// null. mpi_var_cnt ends at 1, the first column after the pattern.
				case "sx_mpinf_var_table":
					mpi_var_cnt = 0;
					machine_part_inf.var_values[mpi_cnt, 0] = attributes["pattern"];
					mpi_var_cnt++;
					mpi_cnt++;
					break;

				// The model name belongs to the row just written, which is why the index is
				// mpi_cnt - 1. After the first table row mpi_cnt is 1, so the name goes to
				// model_names[0]. Before any table row mpi_cnt is 0, and the name is dropped
				// without an error.
				case "sx_mpinf_model_name":
					if (mpi_cnt > 0)
					machine_part_inf.model_names[mpi_cnt - 1] = attributes["model_name"];
					break;
					#endregion

					#region <<フォルダ情報終わり>>
				// Each count entry is a new local object appended to inf_num_parts_list. No field
				// keeps the newest entry, and no case in this method clears the list.
				case "sx_inf_num_parts":
					SxInfNumParts inf_num_parts = new SxInfNumParts();
					inf_num_parts.name = attributes["name"];
					inf_num_parts.n_parts1 = Int32.Parse(attributes["n_parts1"]);
					inf_num_parts.n_parts2 = Int32.Parse(attributes["n_parts2"]);

					if (inf_num_parts_list == null)
					inf_num_parts_list = new SxObjArray();
					inf_num_parts_list.addElement(inf_num_parts);
					break;

				case "sx_inf_num_balloons":
					SxInfNumBalloons inf_num_balloons = new SxInfNumBalloons();
					// A null name becomes an empty string, so upper_name and lower_name are never
					// null after this case. An attribute that holds empty text stays empty.
					if (attributes["upper_name"] != null)
					inf_num_balloons.upper_name = attributes["upper_name"];
					else
					inf_num_balloons.upper_name = "";
					if (attributes["lower_name"] != null)
					inf_num_balloons.lower_name = attributes["lower_name"];
					else
					inf_num_balloons.lower_name = "";
					inf_num_balloons.n_balloons = Int32.Parse(attributes["n_balloons"]);

					if (inf_num_balloons_list == null)
					inf_num_balloons_list = new SxObjArray();
					inf_num_balloons_list.addElement(inf_num_balloons);
					break;

				case "sx_inf_num_ents":
					SxInfNumEnts inf_num_ents = new SxInfNumEnts();
					// name is set only when the attribute is not the empty string, and layer only
					// when it parses to a nonzero value. Otherwise both keep whatever SxInfNumEnts
					// starts with. A null name passes the test and is stored as null. layer is
					// parsed twice, so a bad value already throws at the test.
					if (attributes["name"] != "")
					inf_num_ents.name = attributes["name"];
					if (Int32.Parse(attributes["layer"]) != 0)
					inf_num_ents.layer = Int32.Parse(attributes["layer"]);
					inf_num_ents.n_ent = Int32.Parse(attributes["n_ent"]);

					if (inf_num_ents_list == null)
					inf_num_ents_list = new SxObjArray();
					inf_num_ents_list.addElement(inf_num_ents);
					break;
					#endregion

					#region << GEOM FACE CONSTRUCTOR >>
				// Faces collect in face_list. sx_inf_collision, sx_inf_hole, sx_inf_select and
				// sx_inf_select_hitinf set face_list to null, so the faces after one of those
				// elements form a separate list. The face field keeps only the newest face.
				case "sx_face":
					face = new SxFace();
					face.type = Int32.Parse(attributes["type"]);
					face.face_type = Int32.Parse(attributes["face_type"]);
					face.id = Int32.Parse(attributes["id"]);
					face.prmno = Int32.Parse(attributes["prmno"]);
					face.faceno = Int32.Parse(attributes["faceno"]);
					face.csgsol = Int32.Parse(attributes["csgsol"]);
					if (face_list == null)
					face_list = new SxObjArray();
					face_list.addElement(face);

					break;
					#endregion

					#region << GEOM EDGE CONSTRUCTOR >>
				// Edges collect in edge_list. Only sx_inf_select and sx_inf_select_hitinf reset
				// that list, while the edge field keeps the newest edge.
				case "sx_edge":
					edge = new SxEdge();
					edge.type = Int32.Parse(attributes["type"]);
					edge.edge_type = Int32.Parse(attributes["edge_type"]);
					edge.id = Int32.Parse(attributes["id"]);
					edge.prmno = Int32.Parse(attributes["prmno"]);
					edge.edgeno = Int32.Parse(attributes["edgeno"]);
					edge.csgsol = Int32.Parse(attributes["csgsol"]);
					if (edge_list == null)
					edge_list = new SxObjArray();
					edge_list.addElement(edge);
					break;
					#endregion

					#region <<GEOM EDGE(POINT3D) CONSTRUCTOR>>
				// Every geometry case from here on that appends does so to the single shared
				// geom_list. Points, curves, surfaces, dimensions and marks are mixed there in
				// arrival order, and each object's own type tells them apart. geom_edge, geom_face
				// or geom_draft keeps the newest object of its family. No case in this method
				// clears geom_list.
				case "sx_inf_geom_pnt3d":
					SxGeomPoint3D geom_pnt3d = new SxGeomPoint3D();
					geom_pnt3d.type = Int32.Parse(attributes["type"]);
					// The point member is not created in this case. Its three coordinates are
					// written straight into what SxGeomPoint3D already holds.
					geom_pnt3d.point.x = Double.Parse(attributes["x"], CultureInfo.InvariantCulture);
					geom_pnt3d.point.y = Double.Parse(attributes["y"], CultureInfo.InvariantCulture);
					geom_pnt3d.point.z = Double.Parse(attributes["z"], CultureInfo.InvariantCulture);
					geom_pnt3d.id = Int32.Parse(attributes["id"]);

					geom_edge = geom_pnt3d;
					if (geom_list == null)
					geom_list = new SxObjArray();
					geom_list.addElement(geom_edge);
					break;
					#endregion

					#region<<GEOM EDGE(LINE3D) CONSTRUCTOR>>
				// The 3D line carries a start point, a direction read from vx, vy and vz, and a
				// length. It also carries csgsol, prmno and edgeno, which the 2D line further down
				// does not read.
				case "sx_inf_geom_line3d":
					SxGeomLine3D geom_line3d = new SxGeomLine3D();
					geom_line3d.type = Int32.Parse(attributes["type"]);
					geom_line3d.sp.x = Double.Parse(attributes["x"], CultureInfo.InvariantCulture);
					geom_line3d.sp.y = Double.Parse(attributes["y"], CultureInfo.InvariantCulture);
					geom_line3d.sp.z = Double.Parse(attributes["z"], CultureInfo.InvariantCulture);
					geom_line3d.vec.x = Double.Parse(attributes["vx"], CultureInfo.InvariantCulture);
					geom_line3d.vec.y = Double.Parse(attributes["vy"], CultureInfo.InvariantCulture);
					geom_line3d.vec.z = Double.Parse(attributes["vz"], CultureInfo.InvariantCulture);
					geom_line3d.leng = Double.Parse(attributes["leng"], CultureInfo.InvariantCulture);
					geom_line3d.id = Int32.Parse(attributes["id"]);
					geom_line3d.csgsol = Int32.Parse(attributes["csgsol"]);
					geom_line3d.prmno = Int32.Parse(attributes["prmno"]);
					geom_line3d.edgeno = Int32.Parse(attributes["edgeno"]);
					geom_edge = geom_line3d;
					if (geom_list == null)
					geom_list = new SxObjArray();
					geom_list.addElement(geom_edge);
					break;
					#endregion

					#region<<GEOM EDGE(CIRCLE3D) CONSTRUCTOR>>
				// The centre comes from x, y and z, the axis from vx, vy and vz, and the radius
				// from r. Along with its identifiers, the 3D circle reads no angles, unlike the 2D
				// circle.
				case "sx_inf_geom_circle3d":
					SxGeomCircle3D geom_circle3d = new SxGeomCircle3D();
					geom_circle3d.type = Int32.Parse(attributes["type"]);
					geom_circle3d.cp.x = Double.Parse(attributes["x"], CultureInfo.InvariantCulture);
					geom_circle3d.cp.y = Double.Parse(attributes["y"], CultureInfo.InvariantCulture);
					geom_circle3d.cp.z = Double.Parse(attributes["z"], CultureInfo.InvariantCulture);
					geom_circle3d.axis.x = Double.Parse(attributes["vx"], CultureInfo.InvariantCulture);
					geom_circle3d.axis.y = Double.Parse(attributes["vy"], CultureInfo.InvariantCulture);
					geom_circle3d.axis.z = Double.Parse(attributes["vz"], CultureInfo.InvariantCulture);
					geom_circle3d.radius = Double.Parse(attributes["r"], CultureInfo.InvariantCulture);
					geom_circle3d.id = Int32.Parse(attributes["id"]);
					geom_circle3d.csgsol = Int32.Parse(attributes["csgsol"]);
					geom_circle3d.prmno = Int32.Parse(attributes["prmno"]);
					geom_circle3d.edgeno = Int32.Parse(attributes["edgeno"]);
					geom_edge = geom_circle3d;
					if (geom_list == null)
					geom_list = new SxObjArray();
					geom_list.addElement(geom_edge);
					break;
					#endregion

					#region<<GEOM EDGE(ARC3D) CONSTRUCTOR>>
				// vecs is read from sx, sy and sz, and vece from ex, ey and ez. The 3D arc is
				// stored as these two vectors around the axis with no radToDeg call, unlike the 2D
				// arcs below.
				case "sx_inf_geom_arc3d":
					SxGeomArc3D geom_arc3d = new SxGeomArc3D();
					geom_arc3d.type = Int32.Parse(attributes["type"]);
					geom_arc3d.cp.x = Double.Parse(attributes["x"], CultureInfo.InvariantCulture);
					geom_arc3d.cp.y = Double.Parse(attributes["y"], CultureInfo.InvariantCulture);
					geom_arc3d.cp.z = Double.Parse(attributes["z"], CultureInfo.InvariantCulture);
					geom_arc3d.axis.x = Double.Parse(attributes["vx"], CultureInfo.InvariantCulture);
					geom_arc3d.axis.y = Double.Parse(attributes["vy"], CultureInfo.InvariantCulture);
					geom_arc3d.axis.z = Double.Parse(attributes["vz"], CultureInfo.InvariantCulture);
					geom_arc3d.radius = Double.Parse(attributes["r"], CultureInfo.InvariantCulture);
					geom_arc3d.vecs.x = Double.Parse(attributes["sx"], CultureInfo.InvariantCulture);
					geom_arc3d.vecs.y = Double.Parse(attributes["sy"], CultureInfo.InvariantCulture);
					geom_arc3d.vecs.z = Double.Parse(attributes["sz"], CultureInfo.InvariantCulture);
					geom_arc3d.vece.x = Double.Parse(attributes["ex"], CultureInfo.InvariantCulture);
					geom_arc3d.vece.y = Double.Parse(attributes["ey"], CultureInfo.InvariantCulture);
					geom_arc3d.vece.z = Double.Parse(attributes["ez"], CultureInfo.InvariantCulture);
					geom_arc3d.id = Int32.Parse(attributes["id"]);
					geom_arc3d.csgsol = Int32.Parse(attributes["csgsol"]);
					geom_arc3d.prmno = Int32.Parse(attributes["prmno"]);
					geom_arc3d.edgeno = Int32.Parse(attributes["edgeno"]);
					geom_edge = geom_arc3d;
					if (geom_list == null)
					geom_list = new SxObjArray();
					geom_list.addElement(geom_edge);
					break;
					#endregion

					#region << GEOM EDGE(POINT2D) CONSTRUCTOR >>
				// Although the element is 2D, the point still reads a z attribute, so z must be
				// present and numeric for the case to succeed.
				case "sx_inf_geom_pnt2d":
					SxGeomPoint2D geom_pnt2d = new SxGeomPoint2D();
					geom_pnt2d.type = Int32.Parse(attributes["type"]);
					geom_pnt2d.point.x = Double.Parse(attributes["x"], CultureInfo.InvariantCulture);
					geom_pnt2d.point.y = Double.Parse(attributes["y"], CultureInfo.InvariantCulture);
					geom_pnt2d.point.z = Double.Parse(attributes["z"], CultureInfo.InvariantCulture);
					geom_pnt2d.id = Int32.Parse(attributes["id"]);

					geom_edge = geom_pnt2d;
					if (geom_list == null)
					geom_list = new SxObjArray();
					geom_list.addElement(geom_edge);
					break;
					#endregion

					#region<<GEOM EDGE(LINE2D) CONSTRUCTOR>>
				// The 2D line stores only the shape and id, with no csgsol, prmno or edgeno,
				// unlike its 3D counterpart.
				case "sx_inf_geom_line2d":
					SxGeomLine2D geom_line2d = new SxGeomLine2D();
					geom_line2d.type = Int32.Parse(attributes["type"]);
					geom_line2d.sp.x = Double.Parse(attributes["x"], CultureInfo.InvariantCulture);
					geom_line2d.sp.y = Double.Parse(attributes["y"], CultureInfo.InvariantCulture);
					geom_line2d.sp.z = Double.Parse(attributes["z"], CultureInfo.InvariantCulture);
					geom_line2d.vec.x = Double.Parse(attributes["vx"], CultureInfo.InvariantCulture);
					geom_line2d.vec.y = Double.Parse(attributes["vy"], CultureInfo.InvariantCulture);
					geom_line2d.vec.z = Double.Parse(attributes["vz"], CultureInfo.InvariantCulture);
					geom_line2d.leng = Double.Parse(attributes["leng"], CultureInfo.InvariantCulture);
					geom_line2d.id = Int32.Parse(attributes["id"]);

					geom_edge = geom_line2d;
					if (geom_list == null)
					geom_list = new SxObjArray();
					geom_list.addElement(geom_edge);
					break;
					#endregion

					#region<<GEOM EDGE(CIRCLE2D) CONSTRUCTOR>>
				case "sx_inf_geom_circle2d":
					SxGeomCircle2D geom_circle2d = new SxGeomCircle2D();
					geom_circle2d.type = Int32.Parse(attributes["type"]);
					geom_circle2d.cp.x = Double.Parse(attributes["x"], CultureInfo.InvariantCulture);
					geom_circle2d.cp.y = Double.Parse(attributes["y"], CultureInfo.InvariantCulture);
					geom_circle2d.cp.z = Double.Parse(attributes["z"], CultureInfo.InvariantCulture);
					geom_circle2d.radius = Double.Parse(attributes["r"], CultureInfo.InvariantCulture);
					// sang and eang are parsed and then replaced in place by the result of
					// SxMatrix3.radToDeg. The stored values are that method's output, not the
					// attribute text.
					geom_circle2d.sang = Double.Parse(attributes["sang"], CultureInfo.InvariantCulture);
					geom_circle2d.sang = SxMatrix3.radToDeg(geom_circle2d.sang);
					geom_circle2d.eang = Double.Parse(attributes["eang"], CultureInfo.InvariantCulture);
					geom_circle2d.eang = SxMatrix3.radToDeg(geom_circle2d.eang);
					geom_circle2d.id = Int32.Parse(attributes["id"]);

					geom_edge = geom_circle2d;
					if (geom_list == null)
					geom_list = new SxObjArray();
					geom_list.addElement(geom_edge);
					break;
					#endregion

					#region<<GEOM EDGE(ARC2D) CONSTRUCTOR>>
				// The 2D arc handles angles exactly as the 2D circle does. Each angle is parsed
				// and then passed through radToDeg before it is stored.
				case "sx_inf_geom_arc2d":
					SxGeomArc2D geom_arc2d = new SxGeomArc2D();
					geom_arc2d.type = Int32.Parse(attributes["type"]);
					geom_arc2d.cp.x = Double.Parse(attributes["x"], CultureInfo.InvariantCulture);
					geom_arc2d.cp.y = Double.Parse(attributes["y"], CultureInfo.InvariantCulture);
					geom_arc2d.cp.z = Double.Parse(attributes["z"], CultureInfo.InvariantCulture);
					geom_arc2d.radius = Double.Parse(attributes["r"], CultureInfo.InvariantCulture);
					geom_arc2d.sang = Double.Parse(attributes["sang"], CultureInfo.InvariantCulture);
					geom_arc2d.sang = SxMatrix3.radToDeg(geom_arc2d.sang);
					geom_arc2d.eang = Double.Parse(attributes["eang"], CultureInfo.InvariantCulture);
					geom_arc2d.eang = SxMatrix3.radToDeg(geom_arc2d.eang);
					geom_arc2d.id = Int32.Parse(attributes["id"]);
					geom_edge = geom_arc2d;
					if (geom_list == null)
					geom_list = new SxObjArray();
					geom_list.addElement(geom_edge);
					break;
					#endregion

					#region<<GEOM EDGE(ELLIPSE2D) CONSTRUCTOR>>
				// All three angles, ang, sang and eang, pass through radToDeg, while the two radii
				// r1 and r2 are stored as given.
				case "sx_inf_geom_ellipse2d":
					SxGeomEllipse2D geom_ellipse2d = new SxGeomEllipse2D();
					geom_ellipse2d.type = Int32.Parse(attributes["type"]);
					geom_ellipse2d.cp.x = Double.Parse(attributes["x"], CultureInfo.InvariantCulture);
					geom_ellipse2d.cp.y = Double.Parse(attributes["y"], CultureInfo.InvariantCulture);
					geom_ellipse2d.cp.z = Double.Parse(attributes["z"], CultureInfo.InvariantCulture);
					geom_ellipse2d.radius1 = Double.Parse(attributes["r1"], CultureInfo.InvariantCulture);
					geom_ellipse2d.radius2 = Double.Parse(attributes["r2"], CultureInfo.InvariantCulture);
					geom_ellipse2d.ang = Double.Parse(attributes["ang"], CultureInfo.InvariantCulture);
					geom_ellipse2d.ang = SxMatrix3.radToDeg(geom_ellipse2d.ang);
					geom_ellipse2d.sang = Double.Parse(attributes["sang"], CultureInfo.InvariantCulture);
					geom_ellipse2d.sang = SxMatrix3.radToDeg(geom_ellipse2d.sang);
					geom_ellipse2d.eang = Double.Parse(attributes["eang"], CultureInfo.InvariantCulture);
					geom_ellipse2d.eang = SxMatrix3.radToDeg(geom_ellipse2d.eang);
					geom_ellipse2d.id = Int32.Parse(attributes["id"]);
					geom_edge = geom_ellipse2d;
					if (geom_list == null)
					geom_list = new SxObjArray();
					geom_list.addElement(geom_edge);
					break;
					#endregion

					#region<<GEOM EDGE(ELLIPARC2D) CONSTRUCTOR>>
				// The elliptic arc reads the same attributes as the ellipse and converts the same
				// three angles.
				case "sx_inf_geom_elparc2d":
					SxGeomElparc2D geom_elparc2d = new SxGeomElparc2D();
					geom_elparc2d.type = Int32.Parse(attributes["type"]);
					geom_elparc2d.cp.x = Double.Parse(attributes["x"], CultureInfo.InvariantCulture);
					geom_elparc2d.cp.y = Double.Parse(attributes["y"], CultureInfo.InvariantCulture);
					geom_elparc2d.cp.z = Double.Parse(attributes["z"], CultureInfo.InvariantCulture);
					geom_elparc2d.radius1 = Double.Parse(attributes["r1"], CultureInfo.InvariantCulture);
					geom_elparc2d.radius2 = Double.Parse(attributes["r2"], CultureInfo.InvariantCulture);
					geom_elparc2d.ang = Double.Parse(attributes["ang"], CultureInfo.InvariantCulture);
					geom_elparc2d.ang = SxMatrix3.radToDeg(geom_elparc2d.ang);
					geom_elparc2d.sang = Double.Parse(attributes["sang"], CultureInfo.InvariantCulture);
					geom_elparc2d.sang = SxMatrix3.radToDeg(geom_elparc2d.sang);
					geom_elparc2d.eang = Double.Parse(attributes["eang"], CultureInfo.InvariantCulture);
					geom_elparc2d.eang = SxMatrix3.radToDeg(geom_elparc2d.eang);
					geom_elparc2d.id = Int32.Parse(attributes["id"]);
					geom_edge = geom_elparc2d;
					if (geom_list == null)
					geom_list = new SxObjArray();
					geom_list.addElement(geom_edge);

					break;
					#endregion

					#region<<GEOM EDGE(SPLINE2D) CONSTRUCTOR>>
				// This case reads only the spline's kind, its two end angles, which pass through
				// radToDeg, and one position. It reads no control points.
				case "sx_inf_geom_spline2d":
					SxGeomSpline2D geom_spline2d = new SxGeomSpline2D();
					geom_spline2d.type = Int32.Parse(attributes["type"]);
					geom_spline2d.kind = Int32.Parse(attributes["kind"]);
					geom_spline2d.sang = Double.Parse(attributes["sang"], CultureInfo.InvariantCulture);
					geom_spline2d.sang = SxMatrix3.radToDeg(geom_spline2d.sang);
					geom_spline2d.eang = Double.Parse(attributes["eang"], CultureInfo.InvariantCulture);
					geom_spline2d.eang = SxMatrix3.radToDeg(geom_spline2d.eang);
					geom_spline2d.pos.x = Double.Parse(attributes["x"], CultureInfo.InvariantCulture);
					geom_spline2d.pos.y = Double.Parse(attributes["y"], CultureInfo.InvariantCulture);
					geom_spline2d.pos.z = Double.Parse(attributes["z"], CultureInfo.InvariantCulture);
					geom_spline2d.id = Int32.Parse(attributes["id"]);
					geom_edge = geom_spline2d;
					if (geom_list == null)
					geom_list = new SxObjArray();
					geom_list.addElement(geom_edge);

					break;
					#endregion

					#region<<GEOM EDGE(OTHER) CONSTRUCTOR>>
				// Only identifiers are read for an unclassified curve, so its geometry is not
				// available from this object.
				case "sx_inf_geom_other_curve":
					SxGeomOtherCurve geom_other_curve = new SxGeomOtherCurve();
					geom_other_curve.type = Int32.Parse(attributes["type"]);
					geom_other_curve.id = Int32.Parse(attributes["id"]);
					geom_other_curve.csgsol = Int32.Parse(attributes["csgsol"]);
					geom_other_curve.prmno = Int32.Parse(attributes["prmno"]);
					geom_other_curve.edgeno = Int32.Parse(attributes["edgeno"]);
					geom_edge = geom_other_curve;
					if (geom_list == null)
					geom_list = new SxObjArray();
					geom_list.addElement(geom_edge);
					break;
					#endregion

					#region<<GEOM FACE(CAP) CONSTRUCTOR>>
				// Each frame is read as an origin from x, y and z, followed by zvec, xvec and
				// yvec, three attributes each. In the geometry and draft cases all three axes come
				// from the element, while sx_inf_part, sx_inf_moment, sx_inf_hole and
				// sx_inf_machined_surface compute yvec instead.
				case "sx_inf_geom_cap":
					SxGeomCap geom_cap = new SxGeomCap();
					geom_cap.type = Int32.Parse(attributes["type"]);
					geom_cap.cs.org.x = Double.Parse(attributes["x"], CultureInfo.InvariantCulture);
					geom_cap.cs.org.y = Double.Parse(attributes["y"], CultureInfo.InvariantCulture);
					geom_cap.cs.org.z = Double.Parse(attributes["z"], CultureInfo.InvariantCulture);
					geom_cap.cs.zvec.x = Double.Parse(attributes["zx"], CultureInfo.InvariantCulture);
					geom_cap.cs.zvec.y = Double.Parse(attributes["zy"], CultureInfo.InvariantCulture);
					geom_cap.cs.zvec.z = Double.Parse(attributes["zz"], CultureInfo.InvariantCulture);
					geom_cap.cs.xvec.x = Double.Parse(attributes["xx"], CultureInfo.InvariantCulture);
					geom_cap.cs.xvec.y = Double.Parse(attributes["xy"], CultureInfo.InvariantCulture);
					geom_cap.cs.xvec.z = Double.Parse(attributes["xz"], CultureInfo.InvariantCulture);
					geom_cap.cs.yvec.x = Double.Parse(attributes["yx"], CultureInfo.InvariantCulture);
					geom_cap.cs.yvec.y = Double.Parse(attributes["yy"], CultureInfo.InvariantCulture);
					geom_cap.cs.yvec.z = Double.Parse(attributes["yz"], CultureInfo.InvariantCulture);
					geom_cap.radius1 = Double.Parse(attributes["r1"], CultureInfo.InvariantCulture);
					geom_cap.radius2 = Double.Parse(attributes["r2"], CultureInfo.InvariantCulture);
					// orient is declared in this section and reused by the cone, cylinder, sphere
					// and torus cases, since the switch block forms one scope. Each of those cases
					// assigns it before reading it. Moving or renaming this declaration breaks
					// those later cases.
					int orient = Int32.Parse(attributes["orient"]);
					// Any nonzero orient number gives true, so "-1" and "1" both read as true.
					if (orient != 0)
					geom_cap.orient = true;
					else
					geom_cap.orient = false;

					geom_cap.id = Int32.Parse(attributes["id"]);
					geom_cap.csgsol = Int32.Parse(attributes["csgsol"]);
					geom_cap.prmno = Int32.Parse(attributes["prmno"]);
					geom_cap.faceno = Int32.Parse(attributes["faceno"]);
					geom_face = geom_cap;
					if (geom_list == null)
					geom_list = new SxObjArray();
					geom_list.addElement(geom_face);
					break;
					#endregion

					#region<<GEOM FACE(PLANE) CONSTRUCTOR>>
				// A plane reads only its frame and identifiers. It has no radius and no orient
				// attribute.
				case "sx_inf_geom_plane":
					SxGeomPlane geom_plane = new SxGeomPlane();
					geom_plane.type = Int32.Parse(attributes["type"]);
					geom_plane.cs.org.x = Double.Parse(attributes["x"], CultureInfo.InvariantCulture);
					geom_plane.cs.org.y = Double.Parse(attributes["y"], CultureInfo.InvariantCulture);
					geom_plane.cs.org.z = Double.Parse(attributes["z"], CultureInfo.InvariantCulture);
					geom_plane.cs.zvec.x = Double.Parse(attributes["zx"], CultureInfo.InvariantCulture);
					geom_plane.cs.zvec.y = Double.Parse(attributes["zy"], CultureInfo.InvariantCulture);
					geom_plane.cs.zvec.z = Double.Parse(attributes["zz"], CultureInfo.InvariantCulture);
					geom_plane.cs.xvec.x = Double.Parse(attributes["xx"], CultureInfo.InvariantCulture);
					geom_plane.cs.xvec.y = Double.Parse(attributes["xy"], CultureInfo.InvariantCulture);
					geom_plane.cs.xvec.z = Double.Parse(attributes["xz"], CultureInfo.InvariantCulture);
					geom_plane.cs.yvec.x = Double.Parse(attributes["yx"], CultureInfo.InvariantCulture);
					geom_plane.cs.yvec.y = Double.Parse(attributes["yy"], CultureInfo.InvariantCulture);
					geom_plane.cs.yvec.z = Double.Parse(attributes["yz"], CultureInfo.InvariantCulture);
					geom_plane.id = Int32.Parse(attributes["id"]);
					geom_plane.csgsol = Int32.Parse(attributes["csgsol"]);
					geom_plane.prmno = Int32.Parse(attributes["prmno"]);
					geom_plane.faceno = Int32.Parse(attributes["faceno"]);
					geom_face = geom_plane;
					if (geom_list == null)
					geom_list = new SxObjArray();
					geom_list.addElement(geom_face);
					break;
					#endregion

					#region<<GEOM FACE(CONE) CONSTRUCTOR>>
				// half_ang passes through radToDeg before it is stored. The radius r is stored as
				// given.
				case "sx_inf_geom_cone":
					SxGeomCone geom_cone = new SxGeomCone();
					geom_cone.type = Int32.Parse(attributes["type"]);
					geom_cone.cs.org.x = Double.Parse(attributes["x"], CultureInfo.InvariantCulture);
					geom_cone.cs.org.y = Double.Parse(attributes["y"], CultureInfo.InvariantCulture);
					geom_cone.cs.org.z = Double.Parse(attributes["z"], CultureInfo.InvariantCulture);
					geom_cone.cs.zvec.x = Double.Parse(attributes["zx"], CultureInfo.InvariantCulture);
					geom_cone.cs.zvec.y = Double.Parse(attributes["zy"], CultureInfo.InvariantCulture);
					geom_cone.cs.zvec.z = Double.Parse(attributes["zz"], CultureInfo.InvariantCulture);
					geom_cone.cs.xvec.x = Double.Parse(attributes["xx"], CultureInfo.InvariantCulture);
					geom_cone.cs.xvec.y = Double.Parse(attributes["xy"], CultureInfo.InvariantCulture);
					geom_cone.cs.xvec.z = Double.Parse(attributes["xz"], CultureInfo.InvariantCulture);
					geom_cone.cs.yvec.x = Double.Parse(attributes["yx"], CultureInfo.InvariantCulture);
					geom_cone.cs.yvec.y = Double.Parse(attributes["yy"], CultureInfo.InvariantCulture);
					geom_cone.cs.yvec.z = Double.Parse(attributes["yz"], CultureInfo.InvariantCulture);
					geom_cone.radius = Double.Parse(attributes["r"], CultureInfo.InvariantCulture);
					geom_cone.half_ang = Double.Parse(attributes["half_ang"], CultureInfo.InvariantCulture);
					geom_cone.half_ang = SxMatrix3.radToDeg(geom_cone.half_ang);
					orient = Int32.Parse(attributes["orient"]);
					if (orient != 0)
					geom_cone.orient = true;
					else
					geom_cone.orient = false;
					geom_cone.id = Int32.Parse(attributes["id"]);
					geom_cone.csgsol = Int32.Parse(attributes["csgsol"]);
					geom_cone.prmno = Int32.Parse(attributes["prmno"]);
					geom_cone.faceno = Int32.Parse(attributes["faceno"]);
					geom_face = geom_cone;
					if (geom_list == null)
					geom_list = new SxObjArray();
					geom_list.addElement(geom_face);
					break;
					#endregion

					#region<<GEOM FACE(CYLINDER) CONSTRUCTOR>>
				// The cylinder follows the cone's layout without the half angle, reusing the
				// shared orient local.
				case "sx_inf_geom_cylinder":
					SxGeomCylinder geom_cylinder = new SxGeomCylinder();
					geom_cylinder.type = Int32.Parse(attributes["type"]);
					geom_cylinder.cs.org.x = Double.Parse(attributes["x"], CultureInfo.InvariantCulture);
					geom_cylinder.cs.org.y = Double.Parse(attributes["y"], CultureInfo.InvariantCulture);
					geom_cylinder.cs.org.z = Double.Parse(attributes["z"], CultureInfo.InvariantCulture);
					geom_cylinder.cs.zvec.x = Double.Parse(attributes["zx"], CultureInfo.InvariantCulture);
					geom_cylinder.cs.zvec.y = Double.Parse(attributes["zy"], CultureInfo.InvariantCulture);
					geom_cylinder.cs.zvec.z = Double.Parse(attributes["zz"], CultureInfo.InvariantCulture);
					geom_cylinder.cs.xvec.x = Double.Parse(attributes["xx"], CultureInfo.InvariantCulture);
					geom_cylinder.cs.xvec.y = Double.Parse(attributes["xy"], CultureInfo.InvariantCulture);
					geom_cylinder.cs.xvec.z = Double.Parse(attributes["xz"], CultureInfo.InvariantCulture);
					geom_cylinder.cs.yvec.x = Double.Parse(attributes["yx"], CultureInfo.InvariantCulture);
					geom_cylinder.cs.yvec.y = Double.Parse(attributes["yy"], CultureInfo.InvariantCulture);
					geom_cylinder.cs.yvec.z = Double.Parse(attributes["yz"], CultureInfo.InvariantCulture);
					geom_cylinder.radius = Double.Parse(attributes["r"], CultureInfo.InvariantCulture);
					orient = Int32.Parse(attributes["orient"]);
					if (orient != 0)
					geom_cylinder.orient = true;
					else
					geom_cylinder.orient = false;
					geom_cylinder.id = Int32.Parse(attributes["id"]);
					geom_cylinder.csgsol = Int32.Parse(attributes["csgsol"]);
					geom_cylinder.prmno = Int32.Parse(attributes["prmno"]);
					geom_cylinder.faceno = Int32.Parse(attributes["faceno"]);
					geom_face = geom_cylinder;
					if (geom_list == null)
					geom_list = new SxObjArray();
					geom_list.addElement(geom_face);
					break;
					#endregion

					#region<<GEOM FACE(SPHERE) CONSTRUCTOR>>
				// The sphere reads a single radius r and the same orient and identifier attributes
				// as the cylinder.
				case "sx_inf_geom_sphere":
					SxGeomSphere geom_sphere = new SxGeomSphere();
					geom_sphere.type = Int32.Parse(attributes["type"]);
					geom_sphere.cs.org.x = Double.Parse(attributes["x"], CultureInfo.InvariantCulture);
					geom_sphere.cs.org.y = Double.Parse(attributes["y"], CultureInfo.InvariantCulture);
					geom_sphere.cs.org.z = Double.Parse(attributes["z"], CultureInfo.InvariantCulture);
					geom_sphere.cs.zvec.x = Double.Parse(attributes["zx"], CultureInfo.InvariantCulture);
					geom_sphere.cs.zvec.y = Double.Parse(attributes["zy"], CultureInfo.InvariantCulture);
					geom_sphere.cs.zvec.z = Double.Parse(attributes["zz"], CultureInfo.InvariantCulture);
					geom_sphere.cs.xvec.x = Double.Parse(attributes["xx"], CultureInfo.InvariantCulture);
					geom_sphere.cs.xvec.y = Double.Parse(attributes["xy"], CultureInfo.InvariantCulture);
					geom_sphere.cs.xvec.z = Double.Parse(attributes["xz"], CultureInfo.InvariantCulture);
					geom_sphere.cs.yvec.x = Double.Parse(attributes["yx"], CultureInfo.InvariantCulture);
					geom_sphere.cs.yvec.y = Double.Parse(attributes["yy"], CultureInfo.InvariantCulture);
					geom_sphere.cs.yvec.z = Double.Parse(attributes["yz"], CultureInfo.InvariantCulture);
					geom_sphere.radius = Double.Parse(attributes["r"], CultureInfo.InvariantCulture);
					orient = Int32.Parse(attributes["orient"]);
					if (orient != 0)
					geom_sphere.orient = true;
					else
					geom_sphere.orient = false;
					geom_sphere.id = Int32.Parse(attributes["id"]);
					geom_sphere.csgsol = Int32.Parse(attributes["csgsol"]);
					geom_sphere.prmno = Int32.Parse(attributes["prmno"]);
					geom_sphere.faceno = Int32.Parse(attributes["faceno"]);
					geom_face = geom_sphere;
					if (geom_list == null)
					geom_list = new SxObjArray();
					geom_list.addElement(geom_face);
					break;
					#endregion

					#region<<GEOM FACE(TORUS) CONSTRUCTOR>>
				// maxr and minr are stored as given. This code does not check that max_radius is
				// the larger of the two.
				case "sx_inf_geom_torus":
					SxGeomTorus geom_torus = new SxGeomTorus();
					geom_torus.type = Int32.Parse(attributes["type"]);
					geom_torus.cs.org.x = Double.Parse(attributes["x"], CultureInfo.InvariantCulture);
					geom_torus.cs.org.y = Double.Parse(attributes["y"], CultureInfo.InvariantCulture);
					geom_torus.cs.org.z = Double.Parse(attributes["z"], CultureInfo.InvariantCulture);
					geom_torus.cs.zvec.x = Double.Parse(attributes["zx"], CultureInfo.InvariantCulture);
					geom_torus.cs.zvec.y = Double.Parse(attributes["zy"], CultureInfo.InvariantCulture);
					geom_torus.cs.zvec.z = Double.Parse(attributes["zz"], CultureInfo.InvariantCulture);
					geom_torus.cs.xvec.x = Double.Parse(attributes["xx"], CultureInfo.InvariantCulture);
					geom_torus.cs.xvec.y = Double.Parse(attributes["xy"], CultureInfo.InvariantCulture);
					geom_torus.cs.xvec.z = Double.Parse(attributes["xz"], CultureInfo.InvariantCulture);
					geom_torus.cs.yvec.x = Double.Parse(attributes["yx"], CultureInfo.InvariantCulture);
					geom_torus.cs.yvec.y = Double.Parse(attributes["yy"], CultureInfo.InvariantCulture);
					geom_torus.cs.yvec.z = Double.Parse(attributes["yz"], CultureInfo.InvariantCulture);
					geom_torus.max_radius = Double.Parse(attributes["maxr"], CultureInfo.InvariantCulture);
					geom_torus.min_radius = Double.Parse(attributes["minr"], CultureInfo.InvariantCulture);
					orient = Int32.Parse(attributes["orient"]);
					if (orient != 0)
					geom_torus.orient = true;
					else
					geom_torus.orient = false;
					geom_torus.id = Int32.Parse(attributes["id"]);
					geom_torus.csgsol = Int32.Parse(attributes["csgsol"]);
					geom_torus.prmno = Int32.Parse(attributes["prmno"]);
					geom_torus.faceno = Int32.Parse(attributes["faceno"]);
					geom_face = geom_torus;
					if (geom_list == null)
					geom_list = new SxObjArray();
					geom_list.addElement(geom_face);
					break;
					#endregion

					#region<<GEOM FACE(OHTER) CONSTRUCTOR>>
				// orient is compared as text here instead of being parsed. Only exactly "0" gives
				// false, so non-numeric text becomes true where the cases above would throw.
				case "sx_inf_geom_other_surf":
					SxGeomOtherSurf geom_other_surf = new SxGeomOtherSurf();
					geom_other_surf.type = Int32.Parse(attributes["type"]);
					if (attributes["orient"] == "0")
					geom_other_surf.orient = false;
					else
					geom_other_surf.orient = true;
					geom_other_surf.id = Int32.Parse(attributes["id"]);
					geom_other_surf.csgsol = Int32.Parse(attributes["csgsol"]);
					geom_other_surf.prmno = Int32.Parse(attributes["prmno"]);
					geom_other_surf.faceno = Int32.Parse(attributes["faceno"]);
					geom_face = geom_other_surf;
					if (geom_list == null)
					geom_list = new SxObjArray();
					geom_list.addElement(geom_face);
					break;
					#endregion

					#region<<GEOM DRAFT(DIMVALUE_ATTR) CONSTRUCTOR>>
				// This element and sxml_inf_geom_draft_dimline_attr only fill the dimvalue_attr
				// and dimline_attr fields, and each following dimension element stores them in
				// txtinfo and diminfo. No case here resets these two fields. A dimension without
				// attribute elements of its own gets the previous dimension's values, or null if
				// none has arrived yet.
				case "sxml_inf_geom_draft_dimvalue_attr":
					dimvalue_attr = new SxDimValueAtr();
					// disp and dimval_type are true only for exactly 1, while mark1 and the other
					// flags here are true for any nonzero value. So disp "2" gives false but mark1
					// "2" gives true. mark2, mark3 and tolexist stay integers.
					dimvalue_attr.disp = Int32.Parse(attributes["disp"]) == 1 ? true : false;
					dimvalue_attr.mark1 = Int32.Parse(attributes["mark1"]) == 0 ? false : true;
					dimvalue_attr.mark2 = Int32.Parse(attributes["mark2"]);
					dimvalue_attr.mark3 = Int32.Parse(attributes["mark3"]);
					dimvalue_attr.fwordexist = Int32.Parse(attributes["fwordexist"]) == 0 ? false : true;
					dimvalue_attr.bwordexist = Int32.Parse(attributes["bwordexist"]) == 0 ? false : true;
					dimvalue_attr.dwordexist = Int32.Parse(attributes["dwordexist"]) == 0 ? false : true;
					dimvalue_attr.tolexist = Int32.Parse(attributes["tolexist"]);
					dimvalue_attr.frame = Int32.Parse(attributes["frame"]) == 0 ? false : true;
					dimvalue_attr.underline = Int32.Parse(attributes["underline"]) == 0 ? false : true;
					dimvalue_attr.correctline = Int32.Parse(attributes["correctline"]) == 0 ? false : true;
					dimvalue_attr.val_refer = Int32.Parse(attributes["val_refer"]) == 0 ? false : true;
					dimvalue_attr.tol_refer = Int32.Parse(attributes["tol_refer"]) == 0 ? false : true;
					dimvalue_attr.dimval_type = Int32.Parse(attributes["dimval_type"]) == 1 ? true : false;
					dimvalue_attr.dist1 = Double.Parse(attributes["dist1"], CultureInfo.InvariantCulture);
					dimvalue_attr.dist2 = Double.Parse(attributes["dist2"], CultureInfo.InvariantCulture);
					// The word strings are stored exactly as the attribute array returns them,
					// without the empty-string fallback used for balloons.
					dimvalue_attr.frontword = attributes["frontword"];
					dimvalue_attr.backword = attributes["backword"];
					dimvalue_attr.downword = attributes["downword"];
					dimvalue_attr.upper_tolword = attributes["upper_tolword"];
					dimvalue_attr.down_tolword = attributes["down_tolword"];
					dimvalue_attr.valword = attributes["valword"];
					dimvalue_attr.hmword = attributes["hmword"];
					dimvalue_attr.opt_word = attributes["opt_word"];
					dimvalue_attr.str_num = attributes["str_num"];
					break;
					#endregion

					#region<<GEOM DRAFT(DIMLINE_ATTR) CONSTRUCTOR>>
				// Colours, widths, rounding and arrow settings are integers. The ratios, lengths
				// and sizes further down are doubles read in the invariant culture.
				case "sxml_inf_geom_draft_dimline_attr":
					dimline_attr = new SxDimLineAtr();
					dimline_attr.line_color = Int32.Parse(attributes["line_color"]);
					dimline_attr.line_width = Int32.Parse(attributes["line_width"]);
					dimline_attr.text_color = Int32.Parse(attributes["text_color"]);
					dimline_attr.text_width = Int32.Parse(attributes["text_width"]);
					dimline_attr.rouway = Int32.Parse(attributes["rouway"]);
					dimline_attr.round = Int32.Parse(attributes["round"]);
					// suppress and dot become true for any nonzero value, as most flags do in the
					// dimvalue element.
					dimline_attr.suppress = Int32.Parse(attributes["suppress"]) == 0 ? false : true;
					dimline_attr.multiple_mode = Int32.Parse(attributes["multiple_mode"]);
					dimline_attr.multiple = Double.Parse(attributes["multiple"], CultureInfo.InvariantCulture);
					dimline_attr.angtype = Int32.Parse(attributes["angtype"]);
					dimline_attr.dispang = Int32.Parse(attributes["dispang"]);
					dimline_attr.tiltang = Int32.Parse(attributes["tiltang"]);
					dimline_attr.arrow1_type = Int32.Parse(attributes["arrow1_type"]);
					dimline_attr.arrow2_type = Int32.Parse(attributes["arrow2_type"]);
					dimline_attr.aidline1 = Int32.Parse(attributes["aidline1"]);
					dimline_attr.aidline2 = Int32.Parse(attributes["aidline2"]);
					dimline_attr.term1_mark = Int32.Parse(attributes["term1_mark"]);
					dimline_attr.term2_mark = Int32.Parse(attributes["term2_mark"]);
					dimline_attr.dot = Int32.Parse(attributes["dot"]) == 0 ? false : true;
					dimline_attr.dimval_height = Double.Parse(attributes["dimval_height"], CultureInfo.InvariantCulture);
					dimline_attr.dimval_width_ratio = Double.Parse(attributes["dimval_width_ratio"], CultureInfo.InvariantCulture);
					dimline_attr.space_ratio = Double.Parse(attributes["space_ratio"], CultureInfo.InvariantCulture);
					dimline_attr.dimtol_ratio = Double.Parse(attributes["dimtol_ratio"], CultureInfo.InvariantCulture);
					dimline_attr.aidline_tilt = Double.Parse(attributes["aidline_tilt"], CultureInfo.InvariantCulture);
					dimline_attr.arrow_width = Double.Parse(attributes["arrow_width"], CultureInfo.InvariantCulture);
					dimline_attr.arrow_ang = Double.Parse(attributes["arrow_ang"], CultureInfo.InvariantCulture);
					dimline_attr.dot_diam = Double.Parse(attributes["dot_diam"], CultureInfo.InvariantCulture);
					dimline_attr.dimval_scale = Double.Parse(attributes["dimval_scale"], CultureInfo.InvariantCulture);
					dimline_attr.dimval_space = Double.Parse(attributes["dimval_space"], CultureInfo.InvariantCulture);
					dimline_attr.underline1_len = Double.Parse(attributes["underline1_len"], CultureInfo.InvariantCulture);
					dimline_attr.underline2_len = Double.Parse(attributes["underline2_len"], CultureInfo.InvariantCulture);
					break;
					#endregion

					#region<<GEOM DRAFT(LENGTH DIM) CONSTRUCTOR>>
				// Six dimension cases share this layout: a frame, ten points pnt1 to pnt10, and
				// then the current dimvalue_attr and dimline_attr. The length dimension is the
				// only one that also reads dvec.
				case "sx_inf_geom_draft_lgtdim":
					SxGeomLengthDim geom_draft_lgtdim = new SxGeomLengthDim();
					geom_draft_lgtdim.type = Int32.Parse(attributes["type"]);
					geom_draft_lgtdim.cs.org.x = Double.Parse(attributes["x"], CultureInfo.InvariantCulture);
					geom_draft_lgtdim.cs.org.y = Double.Parse(attributes["y"], CultureInfo.InvariantCulture);
					geom_draft_lgtdim.cs.org.z = Double.Parse(attributes["z"], CultureInfo.InvariantCulture);
					geom_draft_lgtdim.cs.zvec.x = Double.Parse(attributes["zx"], CultureInfo.InvariantCulture);
					geom_draft_lgtdim.cs.zvec.y = Double.Parse(attributes["zy"], CultureInfo.InvariantCulture);
					geom_draft_lgtdim.cs.zvec.z = Double.Parse(attributes["zz"], CultureInfo.InvariantCulture);
					geom_draft_lgtdim.cs.xvec.x = Double.Parse(attributes["xx"], CultureInfo.InvariantCulture);
					geom_draft_lgtdim.cs.xvec.y = Double.Parse(attributes["xy"], CultureInfo.InvariantCulture);
					geom_draft_lgtdim.cs.xvec.z = Double.Parse(attributes["xz"], CultureInfo.InvariantCulture);
					geom_draft_lgtdim.cs.yvec.x = Double.Parse(attributes["yx"], CultureInfo.InvariantCulture);
					geom_draft_lgtdim.cs.yvec.y = Double.Parse(attributes["yy"], CultureInfo.InvariantCulture);
					geom_draft_lgtdim.cs.yvec.z = Double.Parse(attributes["yz"], CultureInfo.InvariantCulture);
					geom_draft_lgtdim.dvec.x = Double.Parse(attributes["dvecx"], CultureInfo.InvariantCulture);
					geom_draft_lgtdim.dvec.y = Double.Parse(attributes["dvecy"], CultureInfo.InvariantCulture);
					geom_draft_lgtdim.dvec.z = Double.Parse(attributes["dvecz"], CultureInfo.InvariantCulture);
					geom_draft_lgtdim.pnt1.x = Double.Parse(attributes["pnt1x"], CultureInfo.InvariantCulture);
					geom_draft_lgtdim.pnt1.y = Double.Parse(attributes["pnt1y"], CultureInfo.InvariantCulture);
					geom_draft_lgtdim.pnt1.z = Double.Parse(attributes["pnt1z"], CultureInfo.InvariantCulture);
					geom_draft_lgtdim.pnt2.x = Double.Parse(attributes["pnt2x"], CultureInfo.InvariantCulture);
					geom_draft_lgtdim.pnt2.y = Double.Parse(attributes["pnt2y"], CultureInfo.InvariantCulture);
					geom_draft_lgtdim.pnt2.z = Double.Parse(attributes["pnt2z"], CultureInfo.InvariantCulture);
					geom_draft_lgtdim.pnt3.x = Double.Parse(attributes["pnt3x"], CultureInfo.InvariantCulture);
					geom_draft_lgtdim.pnt3.y = Double.Parse(attributes["pnt3y"], CultureInfo.InvariantCulture);
					geom_draft_lgtdim.pnt3.z = Double.Parse(attributes["pnt3z"], CultureInfo.InvariantCulture);
					geom_draft_lgtdim.pnt4.x = Double.Parse(attributes["pnt4x"], CultureInfo.InvariantCulture);
					geom_draft_lgtdim.pnt4.y = Double.Parse(attributes["pnt4y"], CultureInfo.InvariantCulture);
					geom_draft_lgtdim.pnt4.z = Double.Parse(attributes["pnt4z"], CultureInfo.InvariantCulture);
					geom_draft_lgtdim.pnt5.x = Double.Parse(attributes["pnt5x"], CultureInfo.InvariantCulture);
					geom_draft_lgtdim.pnt5.y = Double.Parse(attributes["pnt5y"], CultureInfo.InvariantCulture);
					geom_draft_lgtdim.pnt5.z = Double.Parse(attributes["pnt5z"], CultureInfo.InvariantCulture);
					geom_draft_lgtdim.pnt6.x = Double.Parse(attributes["pnt6x"], CultureInfo.InvariantCulture);
					geom_draft_lgtdim.pnt6.y = Double.Parse(attributes["pnt6y"], CultureInfo.InvariantCulture);
					geom_draft_lgtdim.pnt6.z = Double.Parse(attributes["pnt6z"], CultureInfo.InvariantCulture);
					geom_draft_lgtdim.pnt7.x = Double.Parse(attributes["pnt7x"], CultureInfo.InvariantCulture);
					geom_draft_lgtdim.pnt7.y = Double.Parse(attributes["pnt7y"], CultureInfo.InvariantCulture);
					geom_draft_lgtdim.pnt7.z = Double.Parse(attributes["pnt7z"], CultureInfo.InvariantCulture);
					geom_draft_lgtdim.pnt8.x = Double.Parse(attributes["pnt8x"], CultureInfo.InvariantCulture);
					geom_draft_lgtdim.pnt8.y = Double.Parse(attributes["pnt8y"], CultureInfo.InvariantCulture);
					geom_draft_lgtdim.pnt8.z = Double.Parse(attributes["pnt8z"], CultureInfo.InvariantCulture);
					geom_draft_lgtdim.pnt9.x = Double.Parse(attributes["pnt9x"], CultureInfo.InvariantCulture);
					geom_draft_lgtdim.pnt9.y = Double.Parse(attributes["pnt9y"], CultureInfo.InvariantCulture);
					geom_draft_lgtdim.pnt9.z = Double.Parse(attributes["pnt9z"], CultureInfo.InvariantCulture);
					geom_draft_lgtdim.pnt10.x = Double.Parse(attributes["pnt10x"], CultureInfo.InvariantCulture);
					geom_draft_lgtdim.pnt10.y = Double.Parse(attributes["pnt10y"], CultureInfo.InvariantCulture);
					geom_draft_lgtdim.pnt10.z = Double.Parse(attributes["pnt10z"], CultureInfo.InvariantCulture);
					geom_draft_lgtdim.txtinfo = dimvalue_attr;
					geom_draft_lgtdim.diminfo = dimline_attr;
					geom_draft = geom_draft_lgtdim;
					// id is set through the geom_draft base reference after the assignment above.
					// Every draft case that joins geom_list does the same.
					geom_draft.id = Int32.Parse(attributes["id"]);
					if (geom_list == null)
					geom_list = new SxObjArray();
					geom_list.addElement(geom_draft);
					break;
					#endregion

					#region<<GEOM DRAFT(ANGLE DIM) CONSTRUCTOR>>
				// The angle dimension has no dvec, and its ten points go into pnt1 to pnt10 as
				// given, with no radToDeg call.
				case "sx_inf_geom_draft_angdim":
					SxGeomAngDim geom_draft_angdim = new SxGeomAngDim();
					geom_draft_angdim.type = Int32.Parse(attributes["type"]);
					geom_draft_angdim.cs.org.x = Double.Parse(attributes["x"], CultureInfo.InvariantCulture);
					geom_draft_angdim.cs.org.y = Double.Parse(attributes["y"], CultureInfo.InvariantCulture);
					geom_draft_angdim.cs.org.z = Double.Parse(attributes["z"], CultureInfo.InvariantCulture);
					geom_draft_angdim.cs.zvec.x = Double.Parse(attributes["zx"], CultureInfo.InvariantCulture);
					geom_draft_angdim.cs.zvec.y = Double.Parse(attributes["zy"], CultureInfo.InvariantCulture);
					geom_draft_angdim.cs.zvec.z = Double.Parse(attributes["zz"], CultureInfo.InvariantCulture);
					geom_draft_angdim.cs.xvec.x = Double.Parse(attributes["xx"], CultureInfo.InvariantCulture);
					geom_draft_angdim.cs.xvec.y = Double.Parse(attributes["xy"], CultureInfo.InvariantCulture);
					geom_draft_angdim.cs.xvec.z = Double.Parse(attributes["xz"], CultureInfo.InvariantCulture);
					geom_draft_angdim.cs.yvec.x = Double.Parse(attributes["yx"], CultureInfo.InvariantCulture);
					geom_draft_angdim.cs.yvec.y = Double.Parse(attributes["yy"], CultureInfo.InvariantCulture);
					geom_draft_angdim.cs.yvec.z = Double.Parse(attributes["yz"], CultureInfo.InvariantCulture);
					geom_draft_angdim.pnt1.x = Double.Parse(attributes["pnt1x"], CultureInfo.InvariantCulture);
					geom_draft_angdim.pnt1.y = Double.Parse(attributes["pnt1y"], CultureInfo.InvariantCulture);
					geom_draft_angdim.pnt1.z = Double.Parse(attributes["pnt1z"], CultureInfo.InvariantCulture);
					geom_draft_angdim.pnt2.x = Double.Parse(attributes["pnt2x"], CultureInfo.InvariantCulture);
					geom_draft_angdim.pnt2.y = Double.Parse(attributes["pnt2y"], CultureInfo.InvariantCulture);
					geom_draft_angdim.pnt2.z = Double.Parse(attributes["pnt2z"], CultureInfo.InvariantCulture);
					geom_draft_angdim.pnt3.x = Double.Parse(attributes["pnt3x"], CultureInfo.InvariantCulture);
					geom_draft_angdim.pnt3.y = Double.Parse(attributes["pnt3y"], CultureInfo.InvariantCulture);
					geom_draft_angdim.pnt3.z = Double.Parse(attributes["pnt3z"], CultureInfo.InvariantCulture);
					geom_draft_angdim.pnt4.x = Double.Parse(attributes["pnt4x"], CultureInfo.InvariantCulture);
					geom_draft_angdim.pnt4.y = Double.Parse(attributes["pnt4y"], CultureInfo.InvariantCulture);
					geom_draft_angdim.pnt4.z = Double.Parse(attributes["pnt4z"], CultureInfo.InvariantCulture);
					geom_draft_angdim.pnt5.x = Double.Parse(attributes["pnt5x"], CultureInfo.InvariantCulture);
					geom_draft_angdim.pnt5.y = Double.Parse(attributes["pnt5y"], CultureInfo.InvariantCulture);
					geom_draft_angdim.pnt5.z = Double.Parse(attributes["pnt5z"], CultureInfo.InvariantCulture);
					geom_draft_angdim.pnt6.x = Double.Parse(attributes["pnt6x"], CultureInfo.InvariantCulture);
					geom_draft_angdim.pnt6.y = Double.Parse(attributes["pnt6y"], CultureInfo.InvariantCulture);
					geom_draft_angdim.pnt6.z = Double.Parse(attributes["pnt6z"], CultureInfo.InvariantCulture);
					geom_draft_angdim.pnt7.x = Double.Parse(attributes["pnt7x"], CultureInfo.InvariantCulture);
					geom_draft_angdim.pnt7.y = Double.Parse(attributes["pnt7y"], CultureInfo.InvariantCulture);
					geom_draft_angdim.pnt7.z = Double.Parse(attributes["pnt7z"], CultureInfo.InvariantCulture);
					geom_draft_angdim.pnt8.x = Double.Parse(attributes["pnt8x"], CultureInfo.InvariantCulture);
					geom_draft_angdim.pnt8.y = Double.Parse(attributes["pnt8y"], CultureInfo.InvariantCulture);
					geom_draft_angdim.pnt8.z = Double.Parse(attributes["pnt8z"], CultureInfo.InvariantCulture);
					geom_draft_angdim.pnt9.x = Double.Parse(attributes["pnt9x"], CultureInfo.InvariantCulture);
					geom_draft_angdim.pnt9.y = Double.Parse(attributes["pnt9y"], CultureInfo.InvariantCulture);
					geom_draft_angdim.pnt9.z = Double.Parse(attributes["pnt9z"], CultureInfo.InvariantCulture);
					geom_draft_angdim.pnt10.x = Double.Parse(attributes["pnt10x"], CultureInfo.InvariantCulture);
					geom_draft_angdim.pnt10.y = Double.Parse(attributes["pnt10y"], CultureInfo.InvariantCulture);
					geom_draft_angdim.pnt10.z = Double.Parse(attributes["pnt10z"], CultureInfo.InvariantCulture);
					geom_draft_angdim.txtinfo = dimvalue_attr;
					geom_draft_angdim.diminfo = dimline_attr;
					geom_draft = geom_draft_angdim;
					geom_draft.id = Int32.Parse(attributes["id"]);
					if (geom_list == null)
					geom_list = new SxObjArray();
					geom_list.addElement(geom_draft);
					break;
					#endregion

					#region<<GEOM DRAFT(DIA DIM) CONSTRUCTOR>>
				// The diameter dimension reads the same layout as the angle dimension and shares
				// the current attribute objects.
				case "sx_inf_geom_draft_diadim":
					SxGeomDiaDim geom_draft_diadim = new SxGeomDiaDim();
					geom_draft_diadim.type = Int32.Parse(attributes["type"]);
					geom_draft_diadim.cs.org.x = Double.Parse(attributes["x"], CultureInfo.InvariantCulture);
					geom_draft_diadim.cs.org.y = Double.Parse(attributes["y"], CultureInfo.InvariantCulture);
					geom_draft_diadim.cs.org.z = Double.Parse(attributes["z"], CultureInfo.InvariantCulture);
					geom_draft_diadim.cs.zvec.x = Double.Parse(attributes["zx"], CultureInfo.InvariantCulture);
					geom_draft_diadim.cs.zvec.y = Double.Parse(attributes["zy"], CultureInfo.InvariantCulture);
					geom_draft_diadim.cs.zvec.z = Double.Parse(attributes["zz"], CultureInfo.InvariantCulture);
					geom_draft_diadim.cs.xvec.x = Double.Parse(attributes["xx"], CultureInfo.InvariantCulture);
					geom_draft_diadim.cs.xvec.y = Double.Parse(attributes["xy"], CultureInfo.InvariantCulture);
					geom_draft_diadim.cs.xvec.z = Double.Parse(attributes["xz"], CultureInfo.InvariantCulture);
					geom_draft_diadim.cs.yvec.x = Double.Parse(attributes["yx"], CultureInfo.InvariantCulture);
					geom_draft_diadim.cs.yvec.y = Double.Parse(attributes["yy"], CultureInfo.InvariantCulture);
					geom_draft_diadim.cs.yvec.z = Double.Parse(attributes["yz"], CultureInfo.InvariantCulture);
					geom_draft_diadim.pnt1.x = Double.Parse(attributes["pnt1x"], CultureInfo.InvariantCulture);
					geom_draft_diadim.pnt1.y = Double.Parse(attributes["pnt1y"], CultureInfo.InvariantCulture);
					geom_draft_diadim.pnt1.z = Double.Parse(attributes["pnt1z"], CultureInfo.InvariantCulture);
					geom_draft_diadim.pnt2.x = Double.Parse(attributes["pnt2x"], CultureInfo.InvariantCulture);
					geom_draft_diadim.pnt2.y = Double.Parse(attributes["pnt2y"], CultureInfo.InvariantCulture);
					geom_draft_diadim.pnt2.z = Double.Parse(attributes["pnt2z"], CultureInfo.InvariantCulture);
					geom_draft_diadim.pnt3.x = Double.Parse(attributes["pnt3x"], CultureInfo.InvariantCulture);
					geom_draft_diadim.pnt3.y = Double.Parse(attributes["pnt3y"], CultureInfo.InvariantCulture);
					geom_draft_diadim.pnt3.z = Double.Parse(attributes["pnt3z"], CultureInfo.InvariantCulture);
					geom_draft_diadim.pnt4.x = Double.Parse(attributes["pnt4x"], CultureInfo.InvariantCulture);
					geom_draft_diadim.pnt4.y = Double.Parse(attributes["pnt4y"], CultureInfo.InvariantCulture);
					geom_draft_diadim.pnt4.z = Double.Parse(attributes["pnt4z"], CultureInfo.InvariantCulture);
					geom_draft_diadim.pnt5.x = Double.Parse(attributes["pnt5x"], CultureInfo.InvariantCulture);
					geom_draft_diadim.pnt5.y = Double.Parse(attributes["pnt5y"], CultureInfo.InvariantCulture);
					geom_draft_diadim.pnt5.z = Double.Parse(attributes["pnt5z"], CultureInfo.InvariantCulture);
					geom_draft_diadim.pnt6.x = Double.Parse(attributes["pnt6x"], CultureInfo.InvariantCulture);
					geom_draft_diadim.pnt6.y = Double.Parse(attributes["pnt6y"], CultureInfo.InvariantCulture);
					geom_draft_diadim.pnt6.z = Double.Parse(attributes["pnt6z"], CultureInfo.InvariantCulture);
					geom_draft_diadim.pnt7.x = Double.Parse(attributes["pnt7x"], CultureInfo.InvariantCulture);
					geom_draft_diadim.pnt7.y = Double.Parse(attributes["pnt7y"], CultureInfo.InvariantCulture);
					geom_draft_diadim.pnt7.z = Double.Parse(attributes["pnt7z"], CultureInfo.InvariantCulture);
					geom_draft_diadim.pnt8.x = Double.Parse(attributes["pnt8x"], CultureInfo.InvariantCulture);
					geom_draft_diadim.pnt8.y = Double.Parse(attributes["pnt8y"], CultureInfo.InvariantCulture);
					geom_draft_diadim.pnt8.z = Double.Parse(attributes["pnt8z"], CultureInfo.InvariantCulture);
					geom_draft_diadim.pnt9.x = Double.Parse(attributes["pnt9x"], CultureInfo.InvariantCulture);
					geom_draft_diadim.pnt9.y = Double.Parse(attributes["pnt9y"], CultureInfo.InvariantCulture);
					geom_draft_diadim.pnt9.z = Double.Parse(attributes["pnt9z"], CultureInfo.InvariantCulture);
					geom_draft_diadim.pnt10.x = Double.Parse(attributes["pnt10x"], CultureInfo.InvariantCulture);
					geom_draft_diadim.pnt10.y = Double.Parse(attributes["pnt10y"], CultureInfo.InvariantCulture);
					geom_draft_diadim.pnt10.z = Double.Parse(attributes["pnt10z"], CultureInfo.InvariantCulture);
					geom_draft_diadim.txtinfo = dimvalue_attr;
					geom_draft_diadim.diminfo = dimline_attr;
					geom_draft = geom_draft_diadim;
					geom_draft.id = Int32.Parse(attributes["id"]);
					if (geom_list == null)
					geom_list = new SxObjArray();
					geom_list.addElement(geom_draft);
					break;
					#endregion

					#region<<GEOM DRAFT(CHAMFER DIM) CONSTRUCTOR>>
				// The chamfer dimension reads the same layout again and attaches the same
				// dimvalue_attr and dimline_attr fields.
				case "sx_inf_geom_draft_chamdim":
					SxGeomChamDim geom_draft_chamdim = new SxGeomChamDim();
					geom_draft_chamdim.type = Int32.Parse(attributes["type"]);
					geom_draft_chamdim.cs.org.x = Double.Parse(attributes["x"], CultureInfo.InvariantCulture);
					geom_draft_chamdim.cs.org.y = Double.Parse(attributes["y"], CultureInfo.InvariantCulture);
					geom_draft_chamdim.cs.org.z = Double.Parse(attributes["z"], CultureInfo.InvariantCulture);
					geom_draft_chamdim.cs.zvec.x = Double.Parse(attributes["zx"], CultureInfo.InvariantCulture);
					geom_draft_chamdim.cs.zvec.y = Double.Parse(attributes["zy"], CultureInfo.InvariantCulture);
					geom_draft_chamdim.cs.zvec.z = Double.Parse(attributes["zz"], CultureInfo.InvariantCulture);
					geom_draft_chamdim.cs.xvec.x = Double.Parse(attributes["xx"], CultureInfo.InvariantCulture);
					geom_draft_chamdim.cs.xvec.y = Double.Parse(attributes["xy"], CultureInfo.InvariantCulture);
					geom_draft_chamdim.cs.xvec.z = Double.Parse(attributes["xz"], CultureInfo.InvariantCulture);
					geom_draft_chamdim.cs.yvec.x = Double.Parse(attributes["yx"], CultureInfo.InvariantCulture);
					geom_draft_chamdim.cs.yvec.y = Double.Parse(attributes["yy"], CultureInfo.InvariantCulture);
					geom_draft_chamdim.cs.yvec.z = Double.Parse(attributes["yz"], CultureInfo.InvariantCulture);
					geom_draft_chamdim.pnt1.x = Double.Parse(attributes["pnt1x"], CultureInfo.InvariantCulture);
					geom_draft_chamdim.pnt1.y = Double.Parse(attributes["pnt1y"], CultureInfo.InvariantCulture);
					geom_draft_chamdim.pnt1.z = Double.Parse(attributes["pnt1z"], CultureInfo.InvariantCulture);
					geom_draft_chamdim.pnt2.x = Double.Parse(attributes["pnt2x"], CultureInfo.InvariantCulture);
					geom_draft_chamdim.pnt2.y = Double.Parse(attributes["pnt2y"], CultureInfo.InvariantCulture);
					geom_draft_chamdim.pnt2.z = Double.Parse(attributes["pnt2z"], CultureInfo.InvariantCulture);
					geom_draft_chamdim.pnt3.x = Double.Parse(attributes["pnt3x"], CultureInfo.InvariantCulture);
					geom_draft_chamdim.pnt3.y = Double.Parse(attributes["pnt3y"], CultureInfo.InvariantCulture);
					geom_draft_chamdim.pnt3.z = Double.Parse(attributes["pnt3z"], CultureInfo.InvariantCulture);
					geom_draft_chamdim.pnt4.x = Double.Parse(attributes["pnt4x"], CultureInfo.InvariantCulture);
					geom_draft_chamdim.pnt4.y = Double.Parse(attributes["pnt4y"], CultureInfo.InvariantCulture);
					geom_draft_chamdim.pnt4.z = Double.Parse(attributes["pnt4z"], CultureInfo.InvariantCulture);
					geom_draft_chamdim.pnt5.x = Double.Parse(attributes["pnt5x"], CultureInfo.InvariantCulture);
					geom_draft_chamdim.pnt5.y = Double.Parse(attributes["pnt5y"], CultureInfo.InvariantCulture);
					geom_draft_chamdim.pnt5.z = Double.Parse(attributes["pnt5z"], CultureInfo.InvariantCulture);
					geom_draft_chamdim.pnt6.x = Double.Parse(attributes["pnt6x"], CultureInfo.InvariantCulture);
					geom_draft_chamdim.pnt6.y = Double.Parse(attributes["pnt6y"], CultureInfo.InvariantCulture);
					geom_draft_chamdim.pnt6.z = Double.Parse(attributes["pnt6z"], CultureInfo.InvariantCulture);
					geom_draft_chamdim.pnt7.x = Double.Parse(attributes["pnt7x"], CultureInfo.InvariantCulture);
					geom_draft_chamdim.pnt7.y = Double.Parse(attributes["pnt7y"], CultureInfo.InvariantCulture);
					geom_draft_chamdim.pnt7.z = Double.Parse(attributes["pnt7z"], CultureInfo.InvariantCulture);
					geom_draft_chamdim.pnt8.x = Double.Parse(attributes["pnt8x"], CultureInfo.InvariantCulture);
					geom_draft_chamdim.pnt8.y = Double.Parse(attributes["pnt8y"], CultureInfo.InvariantCulture);
					geom_draft_chamdim.pnt8.z = Double.Parse(attributes["pnt8z"], CultureInfo.InvariantCulture);
					geom_draft_chamdim.pnt9.x = Double.Parse(attributes["pnt9x"], CultureInfo.InvariantCulture);
					geom_draft_chamdim.pnt9.y = Double.Parse(attributes["pnt9y"], CultureInfo.InvariantCulture);
					geom_draft_chamdim.pnt9.z = Double.Parse(attributes["pnt9z"], CultureInfo.InvariantCulture);
					geom_draft_chamdim.pnt10.x = Double.Parse(attributes["pnt10x"], CultureInfo.InvariantCulture);
					geom_draft_chamdim.pnt10.y = Double.Parse(attributes["pnt10y"], CultureInfo.InvariantCulture);
					geom_draft_chamdim.pnt10.z = Double.Parse(attributes["pnt10z"], CultureInfo.InvariantCulture);
					geom_draft_chamdim.txtinfo = dimvalue_attr;
					geom_draft_chamdim.diminfo = dimline_attr;
					geom_draft = geom_draft_chamdim;
					geom_draft.id = Int32.Parse(attributes["id"]);
					if (geom_list == null)
					geom_list = new SxObjArray();
					geom_list.addElement(geom_draft);
					break;
					#endregion

					#region<<GEOM DRAFT(TEXT) CONSTRUCTOR>>
				// The text object is kept only in geom_text, and this case does not add it to
				// geom_list. draft_atr_text is cleared first so a text attribute element that
				// follows is the one linked to this text. draft_atr_text_list itself is left as it
				// is.
				case "sx_inf_geom_draft_text":
					draft_atr_text = null;
					geom_text = new SxGeomText();
					geom_text.type = Int32.Parse(attributes["type"]);
					geom_text.cs.org.x = Double.Parse(attributes["x"], CultureInfo.InvariantCulture);
					geom_text.cs.org.y = Double.Parse(attributes["y"], CultureInfo.InvariantCulture);
					geom_text.cs.org.z = Double.Parse(attributes["z"], CultureInfo.InvariantCulture);
					geom_text.cs.zvec.x = Double.Parse(attributes["zx"], CultureInfo.InvariantCulture);
					geom_text.cs.zvec.y = Double.Parse(attributes["zy"], CultureInfo.InvariantCulture);
					geom_text.cs.zvec.z = Double.Parse(attributes["zz"], CultureInfo.InvariantCulture);
					geom_text.cs.xvec.x = Double.Parse(attributes["xx"], CultureInfo.InvariantCulture);
					geom_text.cs.xvec.y = Double.Parse(attributes["xy"], CultureInfo.InvariantCulture);
					geom_text.cs.xvec.z = Double.Parse(attributes["xz"], CultureInfo.InvariantCulture);
					geom_text.cs.yvec.x = Double.Parse(attributes["yx"], CultureInfo.InvariantCulture);
					geom_text.cs.yvec.y = Double.Parse(attributes["yy"], CultureInfo.InvariantCulture);
					geom_text.cs.yvec.z = Double.Parse(attributes["yz"], CultureInfo.InvariantCulture);
					geom_text.base_pnt = Int32.Parse(attributes["base_pnt"]);
					geom_text.way = Int32.Parse(attributes["way"]);
					// text_line_num is filled from the attribute named lres02. lres03 to lres09
					// and dres00 to dres09 are copied under their own names.
					geom_text.text_line_num = Int32.Parse(attributes["lres02"]);
					geom_text.lres03 = Int32.Parse(attributes["lres03"]);
					geom_text.lres04 = Int32.Parse(attributes["lres04"]);
					geom_text.lres05 = Int32.Parse(attributes["lres05"]);
					geom_text.lres06 = Int32.Parse(attributes["lres06"]);
					geom_text.lres07 = Int32.Parse(attributes["lres07"]);
					geom_text.lres08 = Int32.Parse(attributes["lres08"]);
					geom_text.lres09 = Int32.Parse(attributes["lres09"]);
					geom_text.dres00 = Double.Parse(attributes["dres00"], CultureInfo.InvariantCulture);
					geom_text.dres01 = Double.Parse(attributes["dres01"], CultureInfo.InvariantCulture);
					geom_text.dres02 = Double.Parse(attributes["dres02"], CultureInfo.InvariantCulture);
					geom_text.dres03 = Double.Parse(attributes["dres03"], CultureInfo.InvariantCulture);
					geom_text.dres04 = Double.Parse(attributes["dres04"], CultureInfo.InvariantCulture);
					geom_text.dres05 = Double.Parse(attributes["dres05"], CultureInfo.InvariantCulture);
					geom_text.dres06 = Double.Parse(attributes["dres06"], CultureInfo.InvariantCulture);
					geom_text.dres07 = Double.Parse(attributes["dres07"], CultureInfo.InvariantCulture);
					geom_text.dres08 = Double.Parse(attributes["dres08"], CultureInfo.InvariantCulture);
					geom_text.dres09 = Double.Parse(attributes["dres09"], CultureInfo.InvariantCulture);
					geom_text.pnt.x = Double.Parse(attributes["pntx"], CultureInfo.InvariantCulture);
					geom_text.pnt.y = Double.Parse(attributes["pnty"], CultureInfo.InvariantCulture);
					geom_text.pnt.z = Double.Parse(attributes["pntz"], CultureInfo.InvariantCulture);
					// The twenty strings str01 to str20 go into txt[0] to txt[19], so txt must
					// already have at least 20 slots or these writes throw.
					geom_text.txt[0] = attributes["str01"];
					geom_text.txt[1] = attributes["str02"];
					geom_text.txt[2] = attributes["str03"];
					geom_text.txt[3] = attributes["str04"];
					geom_text.txt[4] = attributes["str05"];
					geom_text.txt[5] = attributes["str06"];
					geom_text.txt[6] = attributes["str07"];
					geom_text.txt[7] = attributes["str08"];
					geom_text.txt[8] = attributes["str09"];
					geom_text.txt[9] = attributes["str10"];
					geom_text.txt[10] = attributes["str11"];
					geom_text.txt[11] = attributes["str12"];
					geom_text.txt[12] = attributes["str13"];
					geom_text.txt[13] = attributes["str14"];
					geom_text.txt[14] = attributes["str15"];
					geom_text.txt[15] = attributes["str16"];
					geom_text.txt[16] = attributes["str17"];
					geom_text.txt[17] = attributes["str18"];
					geom_text.txt[18] = attributes["str19"];
					geom_text.txt[19] = attributes["str20"];
					// Non-empty entries are passed to SxSys.Base64StringToString and replaced by
					// its result, while empty entries stay empty. The loop reads Length on every
					// slot of txt, so each slot must hold a non-null string by this point.
					for (int i = 0; i < geom_text.txt.Length; i++) {
						if (geom_text.txt[i].Length != 0)
						geom_text.txt[i] = SxSys.Base64StringToString(geom_text.txt[i]);
					}
					geom_text.id = Int32.Parse(attributes["id"]);
					break;
					#endregion

					#region<<GEOM DRAFT(LEAD LINE) CONSTRUCTOR>>
				// Clears pos_list first, so the sx_pos elements that follow collect this lead
				// line's points from an empty start. pnt_num is stored but not compared with how
				// many points arrive. The lead line is kept only in geom_leadline.
				case "sx_inf_geom_draft_leadline":
					pos_list = null;
					geom_leadline = new SxGeomLeadLine();
					geom_leadline.arrow_type = Int32.Parse(attributes["arrow_type"]);
					// The two datum arrow values are not kept as arrow types. They become
					// Term.NONE with is_datum set, so afterwards the flag is all that remains and
					// which of the two values arrived is lost.
					if (geom_leadline.arrow_type == (int)SxDefS.DraftDEF.LEADAROW_DATUM0_SEL604 || geom_leadline.arrow_type == (int)SxDefS.DraftDEF.LEADAROW_DATUM1_SEL605)
					{
						geom_leadline.arrow_type = (int)SxDefS.Term.NONE;
						geom_leadline.is_datum = true;
					}
					geom_leadline.pnt_num = Int32.Parse(attributes["pnt_num"]);
					break;
					#endregion

					#region<<GEOM DRAFT(NOTE) CONSTRUCTOR>>
				// A note begins a new annotation. It clears the current lead line, the lead line
				// list and the text attribute, so the lead lines and text settings after it belong
				// to this note rather than to an earlier one.
				case "sx_inf_geom_draft_note":
					geom_leadline = null;
					geom_leadline_list = null;
					draft_atr_text = null;
					geom_label = new SxGeomLabel();
					geom_label.type = Int32.Parse(attributes["type"]);
					geom_label.cs.org.x = Double.Parse(attributes["x"], CultureInfo.InvariantCulture);
					geom_label.cs.org.y = Double.Parse(attributes["y"], CultureInfo.InvariantCulture);
					geom_label.cs.org.z = Double.Parse(attributes["z"], CultureInfo.InvariantCulture);
					geom_label.cs.zvec.x = Double.Parse(attributes["zx"], CultureInfo.InvariantCulture);
					geom_label.cs.zvec.y = Double.Parse(attributes["zy"], CultureInfo.InvariantCulture);
					geom_label.cs.zvec.z = Double.Parse(attributes["zz"], CultureInfo.InvariantCulture);
					geom_label.cs.xvec.x = Double.Parse(attributes["xx"], CultureInfo.InvariantCulture);
					geom_label.cs.xvec.y = Double.Parse(attributes["xy"], CultureInfo.InvariantCulture);
					geom_label.cs.xvec.z = Double.Parse(attributes["xz"], CultureInfo.InvariantCulture);
					geom_label.cs.yvec.x = Double.Parse(attributes["yx"], CultureInfo.InvariantCulture);
					geom_label.cs.yvec.y = Double.Parse(attributes["yy"], CultureInfo.InvariantCulture);
					geom_label.cs.yvec.z = Double.Parse(attributes["yz"], CultureInfo.InvariantCulture);
					// verlin and underlin treat 2 as false and every other value as true, so 0, 1
					// and 3 all give true.
					geom_label.verline = Int32.Parse(attributes["verlin"]) == 2 ? false : true;
					geom_label.underline = Int32.Parse(attributes["underlin"]) == 2 ? false : true;
					geom_label.lead_line_num = Int32.Parse(attributes["lead_line_num"]);
					geom_label.text_line_num = Int32.Parse(attributes["text_line_num"]);
					geom_label.txt[0] = attributes["str01"];
					geom_label.txt[1] = attributes["str02"];
					geom_label.txt[2] = attributes["str03"];
					geom_label.txt[3] = attributes["str04"];
					geom_label.txt[4] = attributes["str05"];
					geom_label.txt[5] = attributes["str06"];
					geom_label.txt[6] = attributes["str07"];
					geom_label.txt[7] = attributes["str08"];
					geom_label.txt[8] = attributes["str09"];
					geom_label.txt[9] = attributes["str10"];
					geom_label.txt[10] = attributes["str11"];
					geom_label.txt[11] = attributes["str12"];
					geom_label.txt[12] = attributes["str13"];
					geom_label.txt[13] = attributes["str14"];
					geom_label.txt[14] = attributes["str15"];
					geom_label.txt[15] = attributes["str16"];
					geom_label.txt[16] = attributes["str17"];
					geom_label.txt[17] = attributes["str18"];
					geom_label.txt[18] = attributes["str19"];
					geom_label.txt[19] = attributes["str20"];
					// This uses the same decoding as the text element. Empty strings are kept and
					// the others are replaced by the result of Base64StringToString.
					for (int i = 0; i < geom_label.txt.Length; i++) {
						if (geom_label.txt[i].Length != 0)
						geom_label.txt[i] = SxSys.Base64StringToString(geom_label.txt[i]);
					}
					// Only lres05 to lres09 are read for a note, since the earlier slots carry the
					// line counts under their own names.
					geom_label.lres05 = Int32.Parse(attributes["lres05"]);
					geom_label.lres06 = Int32.Parse(attributes["lres06"]);
					geom_label.lres07 = Int32.Parse(attributes["lres07"]);
					geom_label.lres08 = Int32.Parse(attributes["lres08"]);
					geom_label.lres09 = Int32.Parse(attributes["lres09"]);
					geom_label.dres00 = Double.Parse(attributes["dres00"], CultureInfo.InvariantCulture);
					geom_label.dres01 = Double.Parse(attributes["dres01"], CultureInfo.InvariantCulture);
					geom_label.dres02 = Double.Parse(attributes["dres02"], CultureInfo.InvariantCulture);
					geom_label.dres03 = Double.Parse(attributes["dres03"], CultureInfo.InvariantCulture);
					geom_label.dres04 = Double.Parse(attributes["dres04"], CultureInfo.InvariantCulture);
					geom_label.dres05 = Double.Parse(attributes["dres05"], CultureInfo.InvariantCulture);
					geom_label.dres06 = Double.Parse(attributes["dres06"], CultureInfo.InvariantCulture);
					geom_label.dres07 = Double.Parse(attributes["dres07"], CultureInfo.InvariantCulture);
					geom_label.dres08 = Double.Parse(attributes["dres08"], CultureInfo.InvariantCulture);
					geom_label.dres09 = Double.Parse(attributes["dres09"], CultureInfo.InvariantCulture);
					geom_label.id = Int32.Parse(attributes["id"]);
					break;
					#endregion

					#region<<GEOM DRAFT(BALLOON) CONSTRUCTOR>>
				// A balloon clears the text attribute, the current lead line and the lead line
				// list, as a note does. Children that follow therefore attach to this balloon.
				case "sx_inf_geom_draft_balloon":
					draft_atr_text = null;
					geom_leadline = null;
					geom_leadline_list = null;
					geom_balloon = new SxGeomBalloon();
					geom_balloon.type = Int32.Parse(attributes["type"]);
					geom_balloon.cs.org.x = Double.Parse(attributes["x"], CultureInfo.InvariantCulture);
					geom_balloon.cs.org.y = Double.Parse(attributes["y"], CultureInfo.InvariantCulture);
					geom_balloon.cs.org.z = Double.Parse(attributes["z"], CultureInfo.InvariantCulture);
					geom_balloon.cs.zvec.x = Double.Parse(attributes["zx"], CultureInfo.InvariantCulture);
					geom_balloon.cs.zvec.y = Double.Parse(attributes["zy"], CultureInfo.InvariantCulture);
					geom_balloon.cs.zvec.z = Double.Parse(attributes["zz"], CultureInfo.InvariantCulture);
					geom_balloon.cs.xvec.x = Double.Parse(attributes["xx"], CultureInfo.InvariantCulture);
					geom_balloon.cs.xvec.y = Double.Parse(attributes["xy"], CultureInfo.InvariantCulture);
					geom_balloon.cs.xvec.z = Double.Parse(attributes["xz"], CultureInfo.InvariantCulture);
					geom_balloon.cs.yvec.x = Double.Parse(attributes["yx"], CultureInfo.InvariantCulture);
					geom_balloon.cs.yvec.y = Double.Parse(attributes["yy"], CultureInfo.InvariantCulture);
					geom_balloon.cs.yvec.z = Double.Parse(attributes["yz"], CultureInfo.InvariantCulture);
					geom_balloon.tbl = Int32.Parse(attributes["tbl"]);
					geom_balloon.lead_line_num = Int32.Parse(attributes["lead_line_num"]);
					geom_balloon.diam = Double.Parse(attributes["diam"], CultureInfo.InvariantCulture);
					geom_balloon.txt1 = attributes["txt1"];
					geom_balloon.txt2 = attributes["txt2"];
					// The balloon's single position pnt comes from the attributes named pnt1x,
					// pnt1y and pnt1z.
					geom_balloon.pnt.x = Double.Parse(attributes["pnt1x"], CultureInfo.InvariantCulture);
					geom_balloon.pnt.y = Double.Parse(attributes["pnt1y"], CultureInfo.InvariantCulture);
					geom_balloon.pnt.z = Double.Parse(attributes["pnt1z"], CultureInfo.InvariantCulture);
					// Only exactly "0" turns auto_size off, and any other text, including an empty
					// string, turns it on.
					if (attributes["auto_size"] == "0")
					geom_balloon.auto_size = false;
					else
					geom_balloon.auto_size = true;
					// lres03 to lres06 are stored under descriptive names: line_color, line_width,
					// num_use and n_addball. lres07 to lres09 keep their raw names. scale comes
					// from its own attribute, and dres00 and dres01 are not read here.
					geom_balloon.line_color = Int32.Parse(attributes["lres03"]);
					geom_balloon.line_width = Int32.Parse(attributes["lres04"]);
					geom_balloon.num_use = Int32.Parse(attributes["lres05"]);
					geom_balloon.n_addball = Int32.Parse(attributes["lres06"]);
					geom_balloon.lres07 = Int32.Parse(attributes["lres07"]);
					geom_balloon.lres08 = Int32.Parse(attributes["lres08"]);
					geom_balloon.lres09 = Int32.Parse(attributes["lres09"]);
					geom_balloon.scale = Double.Parse(attributes["scale"], CultureInfo.InvariantCulture);
					geom_balloon.dres02 = Double.Parse(attributes["dres02"], CultureInfo.InvariantCulture);
					geom_balloon.dres03 = Double.Parse(attributes["dres03"], CultureInfo.InvariantCulture);
					geom_balloon.dres04 = Double.Parse(attributes["dres04"], CultureInfo.InvariantCulture);
					geom_balloon.dres05 = Double.Parse(attributes["dres05"], CultureInfo.InvariantCulture);
					geom_balloon.dres06 = Double.Parse(attributes["dres06"], CultureInfo.InvariantCulture);
					geom_balloon.dres07 = Double.Parse(attributes["dres07"], CultureInfo.InvariantCulture);
					geom_balloon.dres08 = Double.Parse(attributes["dres08"], CultureInfo.InvariantCulture);
					geom_balloon.dres09 = Double.Parse(attributes["dres09"], CultureInfo.InvariantCulture);
					geom_balloon.cres02 = attributes["cres02"];
					geom_balloon.cres03 = attributes["cres03"];
					geom_balloon.cres04 = attributes["cres04"];
					geom_balloon.cres05 = attributes["cres05"];
					geom_balloon.cres06 = attributes["cres06"];
					geom_balloon.cres07 = attributes["cres07"];
					geom_balloon.cres08 = attributes["cres08"];
					geom_balloon.cres09 = attributes["cres09"];
					geom_balloon.id = Int32.Parse(attributes["id"]);
					break;
					#endregion

					#region<<GEOM DRAFT(SUPRECE MARK) CONSTRUCTOR>>
				// A surface mark clears the text attribute and the lead line list. Unlike the note
				// and the balloon, it leaves geom_leadline as it was.
				case "sx_inf_geom_draft_smark":
					draft_atr_text = null;
					geom_leadline_list = null;
					geom_smark = new SxGeomSmark();
					geom_smark.type = Int32.Parse(attributes["type"]);
					geom_smark.cs.org.x = Double.Parse(attributes["x"], CultureInfo.InvariantCulture);
					geom_smark.cs.org.y = Double.Parse(attributes["y"], CultureInfo.InvariantCulture);
					geom_smark.cs.org.z = Double.Parse(attributes["z"], CultureInfo.InvariantCulture);
					geom_smark.cs.zvec.x = Double.Parse(attributes["zx"], CultureInfo.InvariantCulture);
					geom_smark.cs.zvec.y = Double.Parse(attributes["zy"], CultureInfo.InvariantCulture);
					geom_smark.cs.zvec.z = Double.Parse(attributes["zz"], CultureInfo.InvariantCulture);
					geom_smark.cs.xvec.x = Double.Parse(attributes["xx"], CultureInfo.InvariantCulture);
					geom_smark.cs.xvec.y = Double.Parse(attributes["xy"], CultureInfo.InvariantCulture);
					geom_smark.cs.xvec.z = Double.Parse(attributes["xz"], CultureInfo.InvariantCulture);
					geom_smark.cs.yvec.x = Double.Parse(attributes["yx"], CultureInfo.InvariantCulture);
					geom_smark.cs.yvec.y = Double.Parse(attributes["yy"], CultureInfo.InvariantCulture);
					geom_smark.cs.yvec.z = Double.Parse(attributes["yz"], CultureInfo.InvariantCulture);
					// The attribute names are abbreviated. removtyp, streakdir and arrowtyp fill
					// remove_type, streak_dir and arrow_type.
					geom_smark.remove_type = Int32.Parse(attributes["removtyp"]);
					geom_smark.streak_dir = Int32.Parse(attributes["streakdir"]);
					geom_smark.arrow_type = Int32.Parse(attributes["arrowtyp"]);
					geom_smark.pnt.x = Double.Parse(attributes["pntx"], CultureInfo.InvariantCulture);
					geom_smark.pnt.y = Double.Parse(attributes["pnty"], CultureInfo.InvariantCulture);
					geom_smark.pnt.z = Double.Parse(attributes["pntz"], CultureInfo.InvariantCulture);
					// val1 to val4, proway and the cut and parameter strings below are stored as
					// raw attribute text, without Base64 decoding.
					geom_smark.val1 = attributes["val1"];
					geom_smark.val2 = attributes["val2"];
					geom_smark.val3 = attributes["val3"];
					geom_smark.val4 = attributes["val4"];
					geom_smark.proway = attributes["proway"];
					geom_smark.lead_line_num = Int32.Parse(attributes["lead_line_num"]);
					geom_smark.circle_mark = Int32.Parse(attributes["circle_mark"]) == 1 ? false : true;
					geom_smark.format = Int32.Parse(attributes["format"]);
					geom_smark.lres06 = Int32.Parse(attributes["lres06"]);
					geom_smark.lres07 = Int32.Parse(attributes["lres07"]);
					geom_smark.lres08 = Int32.Parse(attributes["lres08"]);
					geom_smark.lres09 = Int32.Parse(attributes["lres09"]);
					geom_smark.dres00 = Double.Parse(attributes["dres00"], CultureInfo.InvariantCulture);
					geom_smark.dres01 = Double.Parse(attributes["dres01"], CultureInfo.InvariantCulture);
					geom_smark.dres02 = Double.Parse(attributes["dres02"], CultureInfo.InvariantCulture);
					geom_smark.dres03 = Double.Parse(attributes["dres03"], CultureInfo.InvariantCulture);
					geom_smark.dres04 = Double.Parse(attributes["dres04"], CultureInfo.InvariantCulture);
					geom_smark.dres05 = Double.Parse(attributes["dres05"], CultureInfo.InvariantCulture);
					geom_smark.dres06 = Double.Parse(attributes["dres06"], CultureInfo.InvariantCulture);
					geom_smark.dres07 = Double.Parse(attributes["dres07"], CultureInfo.InvariantCulture);
					geom_smark.dres08 = Double.Parse(attributes["dres08"], CultureInfo.InvariantCulture);
					geom_smark.dres09 = Double.Parse(attributes["dres09"], CultureInfo.InvariantCulture);
					geom_smark.cut_word = attributes["cut_word"];
					geom_smark.parm1 = attributes["parm1"];
					geom_smark.parm2 = attributes["parm2"];
					geom_smark.parm3 = attributes["parm3"];
					geom_smark.cres09 = attributes["cres09"];
					geom_smark.id = Int32.Parse(attributes["id"]);
					break;
					#endregion

					#region<<GEOM DRAFT(DELTA 2D) CONSTRUCTOR>>
				// A delta clears only draft_atr_text and leaves the lead line state untouched.
				// sidelen is read where the other drafts would read dres00.
				case "sx_inf_geom_draft_delta":
					draft_atr_text = null;
					geom_delta = new SxGeomDelta();
					geom_delta.type = Int32.Parse(attributes["type"]);
					geom_delta.cs.org.x = Double.Parse(attributes["x"], CultureInfo.InvariantCulture);
					geom_delta.cs.org.y = Double.Parse(attributes["y"], CultureInfo.InvariantCulture);
					geom_delta.cs.org.z = Double.Parse(attributes["z"], CultureInfo.InvariantCulture);
					geom_delta.cs.zvec.x = Double.Parse(attributes["zx"], CultureInfo.InvariantCulture);
					geom_delta.cs.zvec.y = Double.Parse(attributes["zy"], CultureInfo.InvariantCulture);
					geom_delta.cs.zvec.z = Double.Parse(attributes["zz"], CultureInfo.InvariantCulture);
					geom_delta.cs.xvec.x = Double.Parse(attributes["xx"], CultureInfo.InvariantCulture);
					geom_delta.cs.xvec.y = Double.Parse(attributes["xy"], CultureInfo.InvariantCulture);
					geom_delta.cs.xvec.z = Double.Parse(attributes["xz"], CultureInfo.InvariantCulture);
					geom_delta.cs.yvec.x = Double.Parse(attributes["yx"], CultureInfo.InvariantCulture);
					geom_delta.cs.yvec.y = Double.Parse(attributes["yy"], CultureInfo.InvariantCulture);
					geom_delta.cs.yvec.z = Double.Parse(attributes["yz"], CultureInfo.InvariantCulture);
					geom_delta.lres00 = Int32.Parse(attributes["lres00"]);
					geom_delta.lres01 = Int32.Parse(attributes["lres01"]);
					geom_delta.lres02 = Int32.Parse(attributes["lres02"]);
					geom_delta.lres03 = Int32.Parse(attributes["lres03"]);
					geom_delta.lres04 = Int32.Parse(attributes["lres04"]);
					geom_delta.lres05 = Int32.Parse(attributes["lres05"]);
					geom_delta.lres06 = Int32.Parse(attributes["lres06"]);
					geom_delta.lres07 = Int32.Parse(attributes["lres07"]);
					geom_delta.lres08 = Int32.Parse(attributes["lres08"]);
					geom_delta.lres09 = Int32.Parse(attributes["lres09"]);
					geom_delta.sidelen = Double.Parse(attributes["sidelen"], CultureInfo.InvariantCulture);
					geom_delta.dres01 = Double.Parse(attributes["dres01"], CultureInfo.InvariantCulture);
					geom_delta.dres02 = Double.Parse(attributes["dres02"], CultureInfo.InvariantCulture);
					geom_delta.dres03 = Double.Parse(attributes["dres03"], CultureInfo.InvariantCulture);
					geom_delta.dres04 = Double.Parse(attributes["dres04"], CultureInfo.InvariantCulture);
					geom_delta.dres05 = Double.Parse(attributes["dres05"], CultureInfo.InvariantCulture);
					geom_delta.dres06 = Double.Parse(attributes["dres06"], CultureInfo.InvariantCulture);
					geom_delta.dres07 = Double.Parse(attributes["dres07"], CultureInfo.InvariantCulture);
					geom_delta.dres08 = Double.Parse(attributes["dres08"], CultureInfo.InvariantCulture);
					geom_delta.dres09 = Double.Parse(attributes["dres09"], CultureInfo.InvariantCulture);
					geom_delta.pnt.x = Double.Parse(attributes["pntx"], CultureInfo.InvariantCulture);
					geom_delta.pnt.y = Double.Parse(attributes["pnty"], CultureInfo.InvariantCulture);
					geom_delta.pnt.z = Double.Parse(attributes["pntz"], CultureInfo.InvariantCulture);
					// txt is stored as given here, unlike the text and note strings, which are
					// decoded.
					geom_delta.txt = attributes["txt"];
					geom_delta.id = Int32.Parse(attributes["id"]);
					break;
					#endregion

					#region<<GEOM DRAFT(ARCLENG DIM) CONSTRUCTOR>>
				// The arc length dimension uses the shared ten-point layout and attaches the
				// current dimvalue_attr and dimline_attr.
				case "sx_inf_geom_draft_arcleng":
					SxGeomArcLengDim geom_draft_arcleng = new SxGeomArcLengDim();
					geom_draft_arcleng.type = Int32.Parse(attributes["type"]);
					geom_draft_arcleng.cs.org.x = Double.Parse(attributes["x"], CultureInfo.InvariantCulture);
					geom_draft_arcleng.cs.org.y = Double.Parse(attributes["y"], CultureInfo.InvariantCulture);
					geom_draft_arcleng.cs.org.z = Double.Parse(attributes["z"], CultureInfo.InvariantCulture);
					geom_draft_arcleng.cs.zvec.x = Double.Parse(attributes["zx"], CultureInfo.InvariantCulture);
					geom_draft_arcleng.cs.zvec.y = Double.Parse(attributes["zy"], CultureInfo.InvariantCulture);
					geom_draft_arcleng.cs.zvec.z = Double.Parse(attributes["zz"], CultureInfo.InvariantCulture);
					geom_draft_arcleng.cs.xvec.x = Double.Parse(attributes["xx"], CultureInfo.InvariantCulture);
					geom_draft_arcleng.cs.xvec.y = Double.Parse(attributes["xy"], CultureInfo.InvariantCulture);
					geom_draft_arcleng.cs.xvec.z = Double.Parse(attributes["xz"], CultureInfo.InvariantCulture);
					geom_draft_arcleng.cs.yvec.x = Double.Parse(attributes["yx"], CultureInfo.InvariantCulture);
					geom_draft_arcleng.cs.yvec.y = Double.Parse(attributes["yy"], CultureInfo.InvariantCulture);
					geom_draft_arcleng.cs.yvec.z = Double.Parse(attributes["yz"], CultureInfo.InvariantCulture);
					geom_draft_arcleng.pnt1.x = Double.Parse(attributes["pnt1x"], CultureInfo.InvariantCulture);
					geom_draft_arcleng.pnt1.y = Double.Parse(attributes["pnt1y"], CultureInfo.InvariantCulture);
					geom_draft_arcleng.pnt1.z = Double.Parse(attributes["pnt1z"], CultureInfo.InvariantCulture);
					geom_draft_arcleng.pnt2.x = Double.Parse(attributes["pnt2x"], CultureInfo.InvariantCulture);
					geom_draft_arcleng.pnt2.y = Double.Parse(attributes["pnt2y"], CultureInfo.InvariantCulture);
					geom_draft_arcleng.pnt2.z = Double.Parse(attributes["pnt2z"], CultureInfo.InvariantCulture);
					geom_draft_arcleng.pnt3.x = Double.Parse(attributes["pnt3x"], CultureInfo.InvariantCulture);
					geom_draft_arcleng.pnt3.y = Double.Parse(attributes["pnt3y"], CultureInfo.InvariantCulture);
					geom_draft_arcleng.pnt3.z = Double.Parse(attributes["pnt3z"], CultureInfo.InvariantCulture);
					geom_draft_arcleng.pnt4.x = Double.Parse(attributes["pnt4x"], CultureInfo.InvariantCulture);
					geom_draft_arcleng.pnt4.y = Double.Parse(attributes["pnt4y"], CultureInfo.InvariantCulture);
					geom_draft_arcleng.pnt4.z = Double.Parse(attributes["pnt4z"], CultureInfo.InvariantCulture);
					geom_draft_arcleng.pnt5.x = Double.Parse(attributes["pnt5x"], CultureInfo.InvariantCulture);
					geom_draft_arcleng.pnt5.y = Double.Parse(attributes["pnt5y"], CultureInfo.InvariantCulture);
					geom_draft_arcleng.pnt5.z = Double.Parse(attributes["pnt5z"], CultureInfo.InvariantCulture);
					geom_draft_arcleng.pnt6.x = Double.Parse(attributes["pnt6x"], CultureInfo.InvariantCulture);
					geom_draft_arcleng.pnt6.y = Double.Parse(attributes["pnt6y"], CultureInfo.InvariantCulture);
					geom_draft_arcleng.pnt6.z = Double.Parse(attributes["pnt6z"], CultureInfo.InvariantCulture);
					geom_draft_arcleng.pnt7.x = Double.Parse(attributes["pnt7x"], CultureInfo.InvariantCulture);
					geom_draft_arcleng.pnt7.y = Double.Parse(attributes["pnt7y"], CultureInfo.InvariantCulture);
					geom_draft_arcleng.pnt7.z = Double.Parse(attributes["pnt7z"], CultureInfo.InvariantCulture);
					geom_draft_arcleng.pnt8.x = Double.Parse(attributes["pnt8x"], CultureInfo.InvariantCulture);
					geom_draft_arcleng.pnt8.y = Double.Parse(attributes["pnt8y"], CultureInfo.InvariantCulture);
					geom_draft_arcleng.pnt8.z = Double.Parse(attributes["pnt8z"], CultureInfo.InvariantCulture);
					geom_draft_arcleng.pnt9.x = Double.Parse(attributes["pnt9x"], CultureInfo.InvariantCulture);
					geom_draft_arcleng.pnt9.y = Double.Parse(attributes["pnt9y"], CultureInfo.InvariantCulture);
					geom_draft_arcleng.pnt9.z = Double.Parse(attributes["pnt9z"], CultureInfo.InvariantCulture);
					geom_draft_arcleng.pnt10.x = Double.Parse(attributes["pnt10x"], CultureInfo.InvariantCulture);
					geom_draft_arcleng.pnt10.y = Double.Parse(attributes["pnt10y"], CultureInfo.InvariantCulture);
					geom_draft_arcleng.pnt10.z = Double.Parse(attributes["pnt10z"], CultureInfo.InvariantCulture);
					geom_draft_arcleng.txtinfo = dimvalue_attr;
					geom_draft_arcleng.diminfo = dimline_attr;
					geom_draft = geom_draft_arcleng;
					geom_draft.id = Int32.Parse(attributes["id"]);
					if (geom_list == null)
					geom_list = new SxObjArray();
					geom_list.addElement(geom_draft);
					break;
					#endregion

					#region<<GEOM DRAFT(APLDIM DIM) CONSTRUCTOR>>
				// The apldim dimension uses the shared ten-point layout and attaches the current
				// dimvalue_attr and dimline_attr.
				case "sx_inf_geom_draft_apldim":
					SxGeomAplDim geom_draft_apldim = new SxGeomAplDim();
					geom_draft_apldim.type = Int32.Parse(attributes["type"]);
					geom_draft_apldim.cs.org.x = Double.Parse(attributes["x"], CultureInfo.InvariantCulture);
					geom_draft_apldim.cs.org.y = Double.Parse(attributes["y"], CultureInfo.InvariantCulture);
					geom_draft_apldim.cs.org.z = Double.Parse(attributes["z"], CultureInfo.InvariantCulture);
					geom_draft_apldim.cs.zvec.x = Double.Parse(attributes["zx"], CultureInfo.InvariantCulture);
					geom_draft_apldim.cs.zvec.y = Double.Parse(attributes["zy"], CultureInfo.InvariantCulture);
					geom_draft_apldim.cs.zvec.z = Double.Parse(attributes["zz"], CultureInfo.InvariantCulture);
					geom_draft_apldim.cs.xvec.x = Double.Parse(attributes["xx"], CultureInfo.InvariantCulture);
					geom_draft_apldim.cs.xvec.y = Double.Parse(attributes["xy"], CultureInfo.InvariantCulture);
					geom_draft_apldim.cs.xvec.z = Double.Parse(attributes["xz"], CultureInfo.InvariantCulture);
					geom_draft_apldim.cs.yvec.x = Double.Parse(attributes["yx"], CultureInfo.InvariantCulture);
					geom_draft_apldim.cs.yvec.y = Double.Parse(attributes["yy"], CultureInfo.InvariantCulture);
					geom_draft_apldim.cs.yvec.z = Double.Parse(attributes["yz"], CultureInfo.InvariantCulture);
					geom_draft_apldim.pnt1.x = Double.Parse(attributes["pnt1x"], CultureInfo.InvariantCulture);
					geom_draft_apldim.pnt1.y = Double.Parse(attributes["pnt1y"], CultureInfo.InvariantCulture);
					geom_draft_apldim.pnt1.z = Double.Parse(attributes["pnt1z"], CultureInfo.InvariantCulture);
					geom_draft_apldim.pnt2.x = Double.Parse(attributes["pnt2x"], CultureInfo.InvariantCulture);
					geom_draft_apldim.pnt2.y = Double.Parse(attributes["pnt2y"], CultureInfo.InvariantCulture);
					geom_draft_apldim.pnt2.z = Double.Parse(attributes["pnt2z"], CultureInfo.InvariantCulture);
					geom_draft_apldim.pnt3.x = Double.Parse(attributes["pnt3x"], CultureInfo.InvariantCulture);
					geom_draft_apldim.pnt3.y = Double.Parse(attributes["pnt3y"], CultureInfo.InvariantCulture);
					geom_draft_apldim.pnt3.z = Double.Parse(attributes["pnt3z"], CultureInfo.InvariantCulture);
					geom_draft_apldim.pnt4.x = Double.Parse(attributes["pnt4x"], CultureInfo.InvariantCulture);
					geom_draft_apldim.pnt4.y = Double.Parse(attributes["pnt4y"], CultureInfo.InvariantCulture);
					geom_draft_apldim.pnt4.z = Double.Parse(attributes["pnt4z"], CultureInfo.InvariantCulture);
					geom_draft_apldim.pnt5.x = Double.Parse(attributes["pnt5x"], CultureInfo.InvariantCulture);
					geom_draft_apldim.pnt5.y = Double.Parse(attributes["pnt5y"], CultureInfo.InvariantCulture);
					geom_draft_apldim.pnt5.z = Double.Parse(attributes["pnt5z"], CultureInfo.InvariantCulture);
					geom_draft_apldim.pnt6.x = Double.Parse(attributes["pnt6x"], CultureInfo.InvariantCulture);
					geom_draft_apldim.pnt6.y = Double.Parse(attributes["pnt6y"], CultureInfo.InvariantCulture);
					geom_draft_apldim.pnt6.z = Double.Parse(attributes["pnt6z"], CultureInfo.InvariantCulture);
					geom_draft_apldim.pnt7.x = Double.Parse(attributes["pnt7x"], CultureInfo.InvariantCulture);
					geom_draft_apldim.pnt7.y = Double.Parse(attributes["pnt7y"], CultureInfo.InvariantCulture);
					geom_draft_apldim.pnt7.z = Double.Parse(attributes["pnt7z"], CultureInfo.InvariantCulture);
					geom_draft_apldim.pnt8.x = Double.Parse(attributes["pnt8x"], CultureInfo.InvariantCulture);
					geom_draft_apldim.pnt8.y = Double.Parse(attributes["pnt8y"], CultureInfo.InvariantCulture);
					geom_draft_apldim.pnt8.z = Double.Parse(attributes["pnt8z"], CultureInfo.InvariantCulture);
					geom_draft_apldim.pnt9.x = Double.Parse(attributes["pnt9x"], CultureInfo.InvariantCulture);
					geom_draft_apldim.pnt9.y = Double.Parse(attributes["pnt9y"], CultureInfo.InvariantCulture);
					geom_draft_apldim.pnt9.z = Double.Parse(attributes["pnt9z"], CultureInfo.InvariantCulture);
					geom_draft_apldim.pnt10.x = Double.Parse(attributes["pnt10x"], CultureInfo.InvariantCulture);
					geom_draft_apldim.pnt10.y = Double.Parse(attributes["pnt10y"], CultureInfo.InvariantCulture);
					geom_draft_apldim.pnt10.z = Double.Parse(attributes["pnt10z"], CultureInfo.InvariantCulture);
					geom_draft_apldim.txtinfo = dimvalue_attr;
					geom_draft_apldim.diminfo = dimline_attr;
					geom_draft = geom_draft_apldim;
					geom_draft.id = Int32.Parse(attributes["id"]);
					if (geom_list == null)
					geom_list = new SxObjArray();
					geom_list.addElement(geom_draft);
					break;
					#endregion

					#region<<GEOM DRAFT(WELD 2D) CONSTRUCTOR>>
				// A weld resets draft_atr_weld, not draft_atr_text, and also clears the lead line
				// and its list. Weld attribute and lead line elements that follow therefore belong
				// to this weld.
				case "sx_inf_geom_draft_weld":
					draft_atr_weld = null;
					geom_leadline = null;
					geom_leadline_list = null;
					geom_weld = new SxGeomWeld();
					geom_weld.type = Int32.Parse(attributes["type"]);
					geom_weld.cs.org.x = Double.Parse(attributes["x"], CultureInfo.InvariantCulture);
					geom_weld.cs.org.y = Double.Parse(attributes["y"], CultureInfo.InvariantCulture);
					geom_weld.cs.org.z = Double.Parse(attributes["z"], CultureInfo.InvariantCulture);
					geom_weld.cs.zvec.x = Double.Parse(attributes["zx"], CultureInfo.InvariantCulture);
					geom_weld.cs.zvec.y = Double.Parse(attributes["zy"], CultureInfo.InvariantCulture);
					geom_weld.cs.zvec.z = Double.Parse(attributes["zz"], CultureInfo.InvariantCulture);
					geom_weld.cs.xvec.x = Double.Parse(attributes["xx"], CultureInfo.InvariantCulture);
					geom_weld.cs.xvec.y = Double.Parse(attributes["xy"], CultureInfo.InvariantCulture);
					geom_weld.cs.xvec.z = Double.Parse(attributes["xz"], CultureInfo.InvariantCulture);
					geom_weld.cs.yvec.x = Double.Parse(attributes["yx"], CultureInfo.InvariantCulture);
					geom_weld.cs.yvec.y = Double.Parse(attributes["yy"], CultureInfo.InvariantCulture);
					geom_weld.cs.yvec.z = Double.Parse(attributes["yz"], CultureInfo.InvariantCulture);
					geom_weld.weld_mark.weld_place = Int32.Parse(attributes["weld_place"]);
					geom_weld.weld_mark.upper_mark_type = Int32.Parse(attributes["upper_mark_type"]);
					geom_weld.weld_mark.lower_mark_type = Int32.Parse(attributes["lower_mark_type"]);
					geom_weld.weld_mark.circum_mark = Int32.Parse(attributes["circum_mark"]);
					geom_weld.weld_mark.upper_face_form = Int32.Parse(attributes["upper_face_form"]);
					geom_weld.weld_mark.lower_face_form = Int32.Parse(attributes["lower_face_form"]);
					// weld_place chooses where the point count comes from. Place 1 takes
					// upper_weld_points into weld_points, and place 2 takes lower_weld_points. Any
					// other place keeps both counts separately and sets weld_points to 0. For
					// example, place 3 with upper "4" and lower "6" stores 4 and 6, while place 1
					// with the same text stores weld_points 4.
					if (geom_weld.weld_mark.weld_place == 1) {
						geom_weld.weld_mark.weld_points = Int32.Parse(attributes["upper_weld_points"]);
						geom_weld.weld_mark.upper_weld_points = 0;
						geom_weld.weld_mark.lower_weld_points = 0;
					}
					else if (geom_weld.weld_mark.weld_place == 2) {
						geom_weld.weld_mark.weld_points = Int32.Parse(attributes["lower_weld_points"]);
						geom_weld.weld_mark.upper_weld_points = 0;
						geom_weld.weld_mark.lower_weld_points = 0;
					}
					else {
						geom_weld.weld_mark.weld_points = 0;
						geom_weld.weld_mark.upper_weld_points = Int32.Parse(attributes["upper_weld_points"]);
						geom_weld.weld_mark.lower_weld_points = Int32.Parse(attributes["lower_weld_points"]);
					}
					geom_weld.weld_mark.back_side = Int32.Parse(attributes["back_side"]);
					// is_panel_fit is true only for the value 2, and 0, 1 and 3 all give false.
					geom_weld.weld_mark.is_panel_fit = Int32.Parse(attributes["is_panel_fit"]) == 2 ? true : false;
					// The twenty string slots are spread over named fields. str03 and str04 are
					// not read by this case.
					geom_weld.weld_mark.upper_groove_depth1 = attributes["str01"];
					geom_weld.weld_mark.lower_groove_depth1 = attributes["str02"];
					geom_weld.weld_mark.weld_note[0] = attributes["str05"];
					geom_weld.weld_mark.weld_note[1] = attributes["str06"];
					geom_weld.weld_mark.weld_note[2] = attributes["str07"];
					geom_weld.weld_mark.weld_note[3] = attributes["str08"];
					geom_weld.weld_mark.upper_length_width_pitch1 = attributes["str09"];
					geom_weld.weld_mark.lower_length_width_pitch1 = attributes["str10"];
					geom_weld.weld_mark.upper_roude_space = attributes["str11"];
					geom_weld.weld_mark.lower_roude_space = attributes["str12"];
					geom_weld.weld_mark.upper_groove_angle = attributes["str13"];
					geom_weld.weld_mark.lower_groove_angle = attributes["str14"];
					geom_weld.weld_mark.upper_finish_way = attributes["str15"];
					geom_weld.weld_mark.lower_finish_way = attributes["str16"];
					geom_weld.weld_mark.upper_groove_depth2 = attributes["str17"];
					geom_weld.weld_mark.lower_groove_depth2 = attributes["str18"];
					geom_weld.weld_mark.upper_length_width_pitch2 = attributes["str19"];
					geom_weld.weld_mark.lower_length_width_pitch2 = attributes["str20"];
					geom_weld.lead_line_num = Int32.Parse(attributes["lead_line_num"]);
					// Only lres11 to lres19 and dres07 to dres09 are read here. The other numbered
					// slots do not appear in this case.
					geom_weld.lres11 = Int32.Parse(attributes["lres11"]);
					geom_weld.lres12 = Int32.Parse(attributes["lres12"]);
					geom_weld.lres13 = Int32.Parse(attributes["lres13"]);
					geom_weld.lres14 = Int32.Parse(attributes["lres14"]);
					geom_weld.lres15 = Int32.Parse(attributes["lres15"]);
					geom_weld.lres16 = Int32.Parse(attributes["lres16"]);
					geom_weld.lres17 = Int32.Parse(attributes["lres17"]);
					geom_weld.lres18 = Int32.Parse(attributes["lres18"]);
					geom_weld.lres19 = Int32.Parse(attributes["lres19"]);
					geom_weld.dres07 = Double.Parse(attributes["dres07"], CultureInfo.InvariantCulture);
					geom_weld.dres08 = Double.Parse(attributes["dres08"], CultureInfo.InvariantCulture);
					geom_weld.dres09 = Double.Parse(attributes["dres09"], CultureInfo.InvariantCulture);
					geom_weld.id = Int32.Parse(attributes["id"]);
					break;
					#endregion

					#region<<GEOM DRAFT(SIM WELD) CONSTRUCTOR>>
				// pnt_num is stored, but unlike the arrow and the indicator, this case does not
				// take the collected pos_list.
				case "sx_inf_geom_draft_simweld":
					SxGeomSimWeld geom_draft_simweld = new SxGeomSimWeld();
					geom_draft_simweld.type = Int32.Parse(attributes["type"]);
					geom_draft_simweld.cs.org.x = Double.Parse(attributes["x"], CultureInfo.InvariantCulture);
					geom_draft_simweld.cs.org.y = Double.Parse(attributes["y"], CultureInfo.InvariantCulture);
					geom_draft_simweld.cs.org.z = Double.Parse(attributes["z"], CultureInfo.InvariantCulture);
					geom_draft_simweld.cs.zvec.x = Double.Parse(attributes["zx"], CultureInfo.InvariantCulture);
					geom_draft_simweld.cs.zvec.y = Double.Parse(attributes["zy"], CultureInfo.InvariantCulture);
					geom_draft_simweld.cs.zvec.z = Double.Parse(attributes["zz"], CultureInfo.InvariantCulture);
					geom_draft_simweld.cs.xvec.x = Double.Parse(attributes["xx"], CultureInfo.InvariantCulture);
					geom_draft_simweld.cs.xvec.y = Double.Parse(attributes["xy"], CultureInfo.InvariantCulture);
					geom_draft_simweld.cs.xvec.z = Double.Parse(attributes["xz"], CultureInfo.InvariantCulture);
					geom_draft_simweld.cs.yvec.x = Double.Parse(attributes["yx"], CultureInfo.InvariantCulture);
					geom_draft_simweld.cs.yvec.y = Double.Parse(attributes["yy"], CultureInfo.InvariantCulture);
					geom_draft_simweld.cs.yvec.z = Double.Parse(attributes["yz"], CultureInfo.InvariantCulture);
					geom_draft_simweld.color = Int32.Parse(attributes["color"]);
					geom_draft_simweld.width = Int32.Parse(attributes["width"]);
					geom_draft_simweld.tilt = Int32.Parse(attributes["tilt"]);
					geom_draft_simweld.mark_type = Int32.Parse(attributes["mark_type"]);
					geom_draft_simweld.pnt_num = Int32.Parse(attributes["pnt_num"]);
					geom_draft_simweld.height = Double.Parse(attributes["height"], CultureInfo.InvariantCulture);
					geom_draft_simweld.pnt.x = Double.Parse(attributes["pntx"], CultureInfo.InvariantCulture);
					geom_draft_simweld.pnt.y = Double.Parse(attributes["pnty"], CultureInfo.InvariantCulture);
					geom_draft_simweld.pnt.z = Double.Parse(attributes["pntz"], CultureInfo.InvariantCulture);
					geom_draft_simweld.pnt1.x = Double.Parse(attributes["pnt1x"], CultureInfo.InvariantCulture);
					geom_draft_simweld.pnt1.y = Double.Parse(attributes["pnt1y"], CultureInfo.InvariantCulture);
					geom_draft_simweld.pnt1.z = Double.Parse(attributes["pnt1z"], CultureInfo.InvariantCulture);
					geom_draft = geom_draft_simweld;
					geom_draft.id = Int32.Parse(attributes["id"]);
					if (geom_list == null)
					geom_list = new SxObjArray();
					geom_list.addElement(geom_draft);
					break;
					#endregion

					#region<<GEOM TOL(TOLFRAME) CONSTRUCTOR>>
				// Frames collect in geom_tol_frame_list, which sx_inf_geom_draft_geotol clears.
				// The frames of one geometric tolerance therefore have to follow its geotol
				// element. frameno is stored as no and is not used as a list index.
				case "sx_inf_geom_draft_tolframe":
					geom_tol_frame = new SxGeomTol.TolFrame();
					geom_tol_frame.no = Int32.Parse(attributes["frameno"]);
					// is_one_step is false only for the value 3, and every other number gives
					// true.
					geom_tol_frame.is_one_step = Int32.Parse(attributes["is_one_step"]) == 3 ? false : true;
					geom_tol_frame.tol_mark = Int32.Parse(attributes["tol_mark"]);
					geom_tol_frame.tol_area_mark = Int32.Parse(attributes["tol_area_mark"]);
					geom_tol_frame.datum1_mark = Int32.Parse(attributes["datum1_mark"]);
					geom_tol_frame.datum2_mark = Int32.Parse(attributes["datum2_mark"]);
					geom_tol_frame.datum3_mark = Int32.Parse(attributes["datum3_mark"]);
					geom_tol_frame.tol_value_mark1 = Int32.Parse(attributes["tol_value_mark1"]);
					geom_tol_frame.tol_value_mark2 = Int32.Parse(attributes["tol_value_mark2"]);
					geom_tol_frame.tol_value_mark3 = Int32.Parse(attributes["tol_value_mark3"]);
					geom_tol_frame.tol_value_mark4 = Int32.Parse(attributes["tol_value_mark4"]);
					geom_tol_frame.str_tolvalue = attributes["str_tolvalue"];
					geom_tol_frame.str_range = attributes["str_range"];
					geom_tol_frame.str_part_tol = attributes["str_part_tol"];
					geom_tol_frame.str_datum1 = attributes["str_datum1"];
					geom_tol_frame.str_datum2 = attributes["str_datum2"];
					geom_tol_frame.str_datum3 = attributes["str_datum3"];
					geom_tol_frame.str_tol_note = attributes["str_tol_note"];
					geom_tol_frame.str_tol_utext = attributes["str_tol_utext"];
					// circle_mark is true for any nonzero value.
					geom_tol_frame.circle_mark = Int32.Parse(attributes["circle_mark"]) == 0 ? false : true;
					if (geom_tol_frame_list == null)
					geom_tol_frame_list = new SxObjArray();
					geom_tol_frame_list.addElement(geom_tol_frame);
					break;
					#endregion

					#region<<GEOM TOL(TOL) CONSTRUCTOR>>
				// A geometric tolerance clears the frame, the frame list, its own attribute object
				// and the lead line list, so the frames and lead lines that follow attach to this
				// tolerance.
				case "sx_inf_geom_draft_geotol":
					geom_tol_frame = null;
					geom_tol_frame_list = null;
					draft_atr_geotol = null;
					geom_leadline_list = null;
					geom_tol = new SxGeomTol();
					geom_tol.type = Int32.Parse(attributes["type"]);
					geom_tol.cs.org.x = Double.Parse(attributes["x"], CultureInfo.InvariantCulture);
					geom_tol.cs.org.y = Double.Parse(attributes["y"], CultureInfo.InvariantCulture);
					geom_tol.cs.org.z = Double.Parse(attributes["z"], CultureInfo.InvariantCulture);
					geom_tol.cs.zvec.x = Double.Parse(attributes["zx"], CultureInfo.InvariantCulture);
					geom_tol.cs.zvec.y = Double.Parse(attributes["zy"], CultureInfo.InvariantCulture);
					geom_tol.cs.zvec.z = Double.Parse(attributes["zz"], CultureInfo.InvariantCulture);
					geom_tol.cs.xvec.x = Double.Parse(attributes["xx"], CultureInfo.InvariantCulture);
					geom_tol.cs.xvec.y = Double.Parse(attributes["xy"], CultureInfo.InvariantCulture);
					geom_tol.cs.xvec.z = Double.Parse(attributes["xz"], CultureInfo.InvariantCulture);
					geom_tol.cs.yvec.x = Double.Parse(attributes["yx"], CultureInfo.InvariantCulture);
					geom_tol.cs.yvec.y = Double.Parse(attributes["yy"], CultureInfo.InvariantCulture);
					geom_tol.cs.yvec.z = Double.Parse(attributes["yz"], CultureInfo.InvariantCulture);
					// frame_num and lead_line_num are stored as given and not compared with how
					// many frames or lead lines follow.
					geom_tol.frame_num = Int32.Parse(attributes["frame_num"]);
					geom_tol.lead_line_num = Int32.Parse(attributes["lead_line_num"]);
					geom_tol.refline1_type = Int32.Parse(attributes["refline1_type"]);
					geom_tol.refline2_type = Int32.Parse(attributes["refline2_type"]);
					geom_tol.refline3_type = Int32.Parse(attributes["refline3_type"]);
					geom_tol.refline4_type = Int32.Parse(attributes["refline4_type"]);
					geom_tol.refline5_type = Int32.Parse(attributes["refline5_type"]);
					geom_tol.refline6_type = Int32.Parse(attributes["refline6_type"]);
					// A geometric tolerance reads eighteen points, pnt1 to pnt18, and then a
					// separate pnt, so every one of those 57 coordinates must be present.
					geom_tol.pnt1.x = Double.Parse(attributes["pnt1x"], CultureInfo.InvariantCulture);
					geom_tol.pnt1.y = Double.Parse(attributes["pnt1y"], CultureInfo.InvariantCulture);
					geom_tol.pnt1.z = Double.Parse(attributes["pnt1z"], CultureInfo.InvariantCulture);
					geom_tol.pnt2.x = Double.Parse(attributes["pnt2x"], CultureInfo.InvariantCulture);
					geom_tol.pnt2.y = Double.Parse(attributes["pnt2y"], CultureInfo.InvariantCulture);
					geom_tol.pnt2.z = Double.Parse(attributes["pnt2z"], CultureInfo.InvariantCulture);
					geom_tol.pnt3.x = Double.Parse(attributes["pnt3x"], CultureInfo.InvariantCulture);
					geom_tol.pnt3.y = Double.Parse(attributes["pnt3y"], CultureInfo.InvariantCulture);
					geom_tol.pnt3.z = Double.Parse(attributes["pnt3z"], CultureInfo.InvariantCulture);
					geom_tol.pnt4.x = Double.Parse(attributes["pnt4x"], CultureInfo.InvariantCulture);
					geom_tol.pnt4.y = Double.Parse(attributes["pnt4y"], CultureInfo.InvariantCulture);
					geom_tol.pnt4.z = Double.Parse(attributes["pnt4z"], CultureInfo.InvariantCulture);
					geom_tol.pnt5.x = Double.Parse(attributes["pnt5x"], CultureInfo.InvariantCulture);
					geom_tol.pnt5.y = Double.Parse(attributes["pnt5y"], CultureInfo.InvariantCulture);
					geom_tol.pnt5.z = Double.Parse(attributes["pnt5z"], CultureInfo.InvariantCulture);
					geom_tol.pnt6.x = Double.Parse(attributes["pnt6x"], CultureInfo.InvariantCulture);
					geom_tol.pnt6.y = Double.Parse(attributes["pnt6y"], CultureInfo.InvariantCulture);
					geom_tol.pnt6.z = Double.Parse(attributes["pnt6z"], CultureInfo.InvariantCulture);
					geom_tol.pnt7.x = Double.Parse(attributes["pnt7x"], CultureInfo.InvariantCulture);
					geom_tol.pnt7.y = Double.Parse(attributes["pnt7y"], CultureInfo.InvariantCulture);
					geom_tol.pnt7.z = Double.Parse(attributes["pnt7z"], CultureInfo.InvariantCulture);
					geom_tol.pnt8.x = Double.Parse(attributes["pnt8x"], CultureInfo.InvariantCulture);
					geom_tol.pnt8.y = Double.Parse(attributes["pnt8y"], CultureInfo.InvariantCulture);
					geom_tol.pnt8.z = Double.Parse(attributes["pnt8z"], CultureInfo.InvariantCulture);
					geom_tol.pnt9.x = Double.Parse(attributes["pnt9x"], CultureInfo.InvariantCulture);
					geom_tol.pnt9.y = Double.Parse(attributes["pnt9y"], CultureInfo.InvariantCulture);
					geom_tol.pnt9.z = Double.Parse(attributes["pnt9z"], CultureInfo.InvariantCulture);
					geom_tol.pnt10.x = Double.Parse(attributes["pnt10x"], CultureInfo.InvariantCulture);
					geom_tol.pnt10.y = Double.Parse(attributes["pnt10y"], CultureInfo.InvariantCulture);
					geom_tol.pnt10.z = Double.Parse(attributes["pnt10z"], CultureInfo.InvariantCulture);
					geom_tol.pnt11.x = Double.Parse(attributes["pnt11x"], CultureInfo.InvariantCulture);
					geom_tol.pnt11.y = Double.Parse(attributes["pnt11y"], CultureInfo.InvariantCulture);
					geom_tol.pnt11.z = Double.Parse(attributes["pnt11z"], CultureInfo.InvariantCulture);
					geom_tol.pnt12.x = Double.Parse(attributes["pnt12x"], CultureInfo.InvariantCulture);
					geom_tol.pnt12.y = Double.Parse(attributes["pnt12y"], CultureInfo.InvariantCulture);
					geom_tol.pnt12.z = Double.Parse(attributes["pnt12z"], CultureInfo.InvariantCulture);
					geom_tol.pnt13.x = Double.Parse(attributes["pnt13x"], CultureInfo.InvariantCulture);
					geom_tol.pnt13.y = Double.Parse(attributes["pnt13y"], CultureInfo.InvariantCulture);
					geom_tol.pnt13.z = Double.Parse(attributes["pnt13z"], CultureInfo.InvariantCulture);
					geom_tol.pnt14.x = Double.Parse(attributes["pnt14x"], CultureInfo.InvariantCulture);
					geom_tol.pnt14.y = Double.Parse(attributes["pnt14y"], CultureInfo.InvariantCulture);
					geom_tol.pnt14.z = Double.Parse(attributes["pnt14z"], CultureInfo.InvariantCulture);
					geom_tol.pnt15.x = Double.Parse(attributes["pnt15x"], CultureInfo.InvariantCulture);
					geom_tol.pnt15.y = Double.Parse(attributes["pnt15y"], CultureInfo.InvariantCulture);
					geom_tol.pnt15.z = Double.Parse(attributes["pnt15z"], CultureInfo.InvariantCulture);
					geom_tol.pnt16.x = Double.Parse(attributes["pnt16x"], CultureInfo.InvariantCulture);
					geom_tol.pnt16.y = Double.Parse(attributes["pnt16y"], CultureInfo.InvariantCulture);
					geom_tol.pnt16.z = Double.Parse(attributes["pnt16z"], CultureInfo.InvariantCulture);
					geom_tol.pnt17.x = Double.Parse(attributes["pnt17x"], CultureInfo.InvariantCulture);
					geom_tol.pnt17.y = Double.Parse(attributes["pnt17y"], CultureInfo.InvariantCulture);
					geom_tol.pnt17.z = Double.Parse(attributes["pnt17z"], CultureInfo.InvariantCulture);
					geom_tol.pnt18.x = Double.Parse(attributes["pnt18x"], CultureInfo.InvariantCulture);
					geom_tol.pnt18.y = Double.Parse(attributes["pnt18y"], CultureInfo.InvariantCulture);
					geom_tol.pnt18.z = Double.Parse(attributes["pnt18z"], CultureInfo.InvariantCulture);
					geom_tol.pnt.x = Double.Parse(attributes["pntx"], CultureInfo.InvariantCulture);
					geom_tol.pnt.y = Double.Parse(attributes["pnty"], CultureInfo.InvariantCulture);
					geom_tol.pnt.z = Double.Parse(attributes["pntz"], CultureInfo.InvariantCulture);
					geom_tol.id = Int32.Parse(attributes["id"]);
					break;
					#endregion

					#region<<GEOM TOL(DETAMU) CONSTRUCTOR>>
				// A datum clears the text attribute and the lead line list, but leaves
				// geom_leadline unchanged.
				case "sx_inf_geom_draft_detamu":
					draft_atr_text = null;
					geom_leadline_list = null;
					geom_detamu = new SxGeomTolDatum();
					geom_detamu.type = Int32.Parse(attributes["type"]);
					geom_detamu.cs.org.x = Double.Parse(attributes["x"], CultureInfo.InvariantCulture);
					geom_detamu.cs.org.y = Double.Parse(attributes["y"], CultureInfo.InvariantCulture);
					geom_detamu.cs.org.z = Double.Parse(attributes["z"], CultureInfo.InvariantCulture);
					geom_detamu.cs.zvec.x = Double.Parse(attributes["zx"], CultureInfo.InvariantCulture);
					geom_detamu.cs.zvec.y = Double.Parse(attributes["zy"], CultureInfo.InvariantCulture);
					geom_detamu.cs.zvec.z = Double.Parse(attributes["zz"], CultureInfo.InvariantCulture);
					geom_detamu.cs.xvec.x = Double.Parse(attributes["xx"], CultureInfo.InvariantCulture);
					geom_detamu.cs.xvec.y = Double.Parse(attributes["xy"], CultureInfo.InvariantCulture);
					geom_detamu.cs.xvec.z = Double.Parse(attributes["xz"], CultureInfo.InvariantCulture);
					geom_detamu.cs.yvec.x = Double.Parse(attributes["yx"], CultureInfo.InvariantCulture);
					geom_detamu.cs.yvec.y = Double.Parse(attributes["yy"], CultureInfo.InvariantCulture);
					geom_detamu.cs.yvec.z = Double.Parse(attributes["yz"], CultureInfo.InvariantCulture);
					// The datum flag comes from the attribute named is_detamu and is true only for
					// exactly 1.
					geom_detamu.is_datum = Int32.Parse(attributes["is_detamu"]) == 1 ? true : false;
					geom_detamu.refline_type = Int32.Parse(attributes["refline_type"]);
					geom_detamu.pnt1.x = Double.Parse(attributes["pnt1x"], CultureInfo.InvariantCulture);
					geom_detamu.pnt1.y = Double.Parse(attributes["pnt1y"], CultureInfo.InvariantCulture);
					geom_detamu.pnt1.z = Double.Parse(attributes["pnt1z"], CultureInfo.InvariantCulture);
					geom_detamu.pnt2.x = Double.Parse(attributes["pnt2x"], CultureInfo.InvariantCulture);
					geom_detamu.pnt2.y = Double.Parse(attributes["pnt2y"], CultureInfo.InvariantCulture);
					geom_detamu.pnt2.z = Double.Parse(attributes["pnt2z"], CultureInfo.InvariantCulture);
					geom_detamu.pnt3.x = Double.Parse(attributes["pnt3x"], CultureInfo.InvariantCulture);
					geom_detamu.pnt3.y = Double.Parse(attributes["pnt3y"], CultureInfo.InvariantCulture);
					geom_detamu.pnt3.z = Double.Parse(attributes["pnt3z"], CultureInfo.InvariantCulture);
					geom_detamu.pnt.x = Double.Parse(attributes["pntx"], CultureInfo.InvariantCulture);
					geom_detamu.pnt.y = Double.Parse(attributes["pnty"], CultureInfo.InvariantCulture);
					geom_detamu.pnt.z = Double.Parse(attributes["pntz"], CultureInfo.InvariantCulture);
					geom_detamu.text = attributes["text"];
					geom_detamu.id = Int32.Parse(attributes["id"]);
					break;
					#endregion

					#region<<GEOM DRAFT(CUTLINE) CONSTRUCTOR>>
				// A cutting line clears only the text attribute. It is kept in geom_cutline and is
				// not added to geom_list.
				case "sx_inf_geom_draft_cutline":
					draft_atr_text = null;
					geom_cutline = new SxGeomCutLine();
					geom_cutline.type = Int32.Parse(attributes["type"]);
					geom_cutline.cs.org.x = Double.Parse(attributes["x"], CultureInfo.InvariantCulture);
					geom_cutline.cs.org.y = Double.Parse(attributes["y"], CultureInfo.InvariantCulture);
					geom_cutline.cs.org.z = Double.Parse(attributes["z"], CultureInfo.InvariantCulture);
					geom_cutline.cs.zvec.x = Double.Parse(attributes["zx"], CultureInfo.InvariantCulture);
					geom_cutline.cs.zvec.y = Double.Parse(attributes["zy"], CultureInfo.InvariantCulture);
					geom_cutline.cs.zvec.z = Double.Parse(attributes["zz"], CultureInfo.InvariantCulture);
					geom_cutline.cs.xvec.x = Double.Parse(attributes["xx"], CultureInfo.InvariantCulture);
					geom_cutline.cs.xvec.y = Double.Parse(attributes["xy"], CultureInfo.InvariantCulture);
					geom_cutline.cs.xvec.z = Double.Parse(attributes["xz"], CultureInfo.InvariantCulture);
					geom_cutline.cs.yvec.x = Double.Parse(attributes["yx"], CultureInfo.InvariantCulture);
					geom_cutline.cs.yvec.y = Double.Parse(attributes["yy"], CultureInfo.InvariantCulture);
					geom_cutline.cs.yvec.z = Double.Parse(attributes["yz"], CultureInfo.InvariantCulture);
					// arrow is true only for exactly 1, so 2 gives false.
					geom_cutline.arrow = Int32.Parse(attributes["arrow"]) == 1 ? true : false;
					geom_cutline.pnt1.x = Double.Parse(attributes["pnt1x"], CultureInfo.InvariantCulture);
					geom_cutline.pnt1.y = Double.Parse(attributes["pnt1y"], CultureInfo.InvariantCulture);
					geom_cutline.pnt1.z = Double.Parse(attributes["pnt1z"], CultureInfo.InvariantCulture);
					geom_cutline.pnt2.x = Double.Parse(attributes["pnt2x"], CultureInfo.InvariantCulture);
					geom_cutline.pnt2.y = Double.Parse(attributes["pnt2y"], CultureInfo.InvariantCulture);
					geom_cutline.pnt2.z = Double.Parse(attributes["pnt2z"], CultureInfo.InvariantCulture);
					geom_cutline.name = attributes["name"];
					geom_cutline.lres01 = Int32.Parse(attributes["lres01"]);
					geom_cutline.lres02 = Int32.Parse(attributes["lres02"]);
					geom_cutline.lres03 = Int32.Parse(attributes["lres03"]);
					geom_cutline.lres04 = Int32.Parse(attributes["lres04"]);
					geom_cutline.dres00 = Double.Parse(attributes["dres00"], CultureInfo.InvariantCulture);
					geom_cutline.dres01 = Double.Parse(attributes["dres01"], CultureInfo.InvariantCulture);
					geom_cutline.dres02 = Double.Parse(attributes["dres02"], CultureInfo.InvariantCulture);
					geom_cutline.id = Int32.Parse(attributes["id"]);
					break;
					#endregion

					#region<<GEOM DRAFT(ARROWVIEW) CONSTRUCTOR>>
				// An arrow view clears only the text attribute and, like the cutting line, is not
				// added to geom_list.
				case "sx_inf_geom_draft_arrowview":
					draft_atr_text = null;
					geom_arrowview = new SxGeomArrowView();
					geom_arrowview.type = Int32.Parse(attributes["type"]);
					geom_arrowview.cs.org.x = Double.Parse(attributes["x"], CultureInfo.InvariantCulture);
					geom_arrowview.cs.org.y = Double.Parse(attributes["y"], CultureInfo.InvariantCulture);
					geom_arrowview.cs.org.z = Double.Parse(attributes["z"], CultureInfo.InvariantCulture);
					geom_arrowview.cs.zvec.x = Double.Parse(attributes["zx"], CultureInfo.InvariantCulture);
					geom_arrowview.cs.zvec.y = Double.Parse(attributes["zy"], CultureInfo.InvariantCulture);
					geom_arrowview.cs.zvec.z = Double.Parse(attributes["zz"], CultureInfo.InvariantCulture);
					geom_arrowview.cs.xvec.x = Double.Parse(attributes["xx"], CultureInfo.InvariantCulture);
					geom_arrowview.cs.xvec.y = Double.Parse(attributes["xy"], CultureInfo.InvariantCulture);
					geom_arrowview.cs.xvec.z = Double.Parse(attributes["xz"], CultureInfo.InvariantCulture);
					geom_arrowview.cs.yvec.x = Double.Parse(attributes["yx"], CultureInfo.InvariantCulture);
					geom_arrowview.cs.yvec.y = Double.Parse(attributes["yy"], CultureInfo.InvariantCulture);
					geom_arrowview.cs.yvec.z = Double.Parse(attributes["yz"], CultureInfo.InvariantCulture);
					// place is true only for exactly 1.
					geom_arrowview.place = Int32.Parse(attributes["place"]) == 1 ? true : false;
					geom_arrowview.pnt1.x = Double.Parse(attributes["pnt1x"], CultureInfo.InvariantCulture);
					geom_arrowview.pnt1.y = Double.Parse(attributes["pnt1y"], CultureInfo.InvariantCulture);
					geom_arrowview.pnt1.z = Double.Parse(attributes["pnt1z"], CultureInfo.InvariantCulture);
					geom_arrowview.pnt2.x = Double.Parse(attributes["pnt2x"], CultureInfo.InvariantCulture);
					geom_arrowview.pnt2.y = Double.Parse(attributes["pnt2y"], CultureInfo.InvariantCulture);
					geom_arrowview.pnt2.z = Double.Parse(attributes["pnt2z"], CultureInfo.InvariantCulture);
					geom_arrowview.name = attributes["name"];
					geom_arrowview.id = Int32.Parse(attributes["id"]);
					break;
					#endregion

					#region<<GEOM DRAFT(ARROW) CONSTRUCTOR>>
				// This element only empties the point list. An arrow or indicator after it
				// collects points from an empty start, and points gathered before it are dropped
				// from pos_list.
				case "sx_init_pos_list":
					pos_list = null;
					break;

				case "sx_inf_geom_draft_arrow":
					SxGeomArrow geom_draft_arrow = new SxGeomArrow();
					geom_draft_arrow.type = Int32.Parse(attributes["type"]);
					geom_draft_arrow.cs.org.x = Double.Parse(attributes["x"], CultureInfo.InvariantCulture);
					geom_draft_arrow.cs.org.y = Double.Parse(attributes["y"], CultureInfo.InvariantCulture);
					geom_draft_arrow.cs.org.z = Double.Parse(attributes["z"], CultureInfo.InvariantCulture);
					geom_draft_arrow.cs.zvec.x = Double.Parse(attributes["zx"], CultureInfo.InvariantCulture);
					geom_draft_arrow.cs.zvec.y = Double.Parse(attributes["zy"], CultureInfo.InvariantCulture);
					geom_draft_arrow.cs.zvec.z = Double.Parse(attributes["zz"], CultureInfo.InvariantCulture);
					geom_draft_arrow.cs.xvec.x = Double.Parse(attributes["xx"], CultureInfo.InvariantCulture);
					geom_draft_arrow.cs.xvec.y = Double.Parse(attributes["xy"], CultureInfo.InvariantCulture);
					geom_draft_arrow.cs.xvec.z = Double.Parse(attributes["xz"], CultureInfo.InvariantCulture);
					geom_draft_arrow.cs.yvec.x = Double.Parse(attributes["yx"], CultureInfo.InvariantCulture);
					geom_draft_arrow.cs.yvec.y = Double.Parse(attributes["yy"], CultureInfo.InvariantCulture);
					geom_draft_arrow.cs.yvec.z = Double.Parse(attributes["yz"], CultureInfo.InvariantCulture);
					geom_draft_arrow.color = Int32.Parse(attributes["color"]);
					geom_draft_arrow.width = Int32.Parse(attributes["width"]);
					geom_draft_arrow.style = Int32.Parse(attributes["style"]);
					geom_draft_arrow.arrow_type = Int32.Parse(attributes["arrow_type"]);
					geom_draft_arrow.pnt_num = Int32.Parse(attributes["pnt_num"]);
					geom_draft_arrow.arrow_width = Double.Parse(attributes["arrow_width"], CultureInfo.InvariantCulture);
					geom_draft_arrow.arrow_ang = Double.Parse(attributes["arrow_ang"], CultureInfo.InvariantCulture);
					geom_draft_arrow.dot_diam = Double.Parse(attributes["dot_diam"], CultureInfo.InvariantCulture);
					// getPosList supplies the points gathered since the last reset. The sx_pos
					// children must therefore arrive before this element, not after it.
					geom_draft_arrow.pntlist = getPosList();
					geom_draft = geom_draft_arrow;
					geom_draft.id = Int32.Parse(attributes["id"]);
					if (geom_list == null)
					geom_list = new SxObjArray();
					geom_list.addElement(geom_draft);
					// pos_list is cleared once the points have been taken, so the next arrow or
					// indicator does not inherit them.
					pos_list = null;
					break;
					#endregion

					#region<<GEOM DRAFT(SYMBOL) CONSTRUCTOR>>
				// The symbol's single position comes from the attributes named pnt1x, pnt1y and
				// pnt1z.
				case "sx_inf_geom_draft_symbol":
					SxGeomSymbol geom_draft_symbol = new SxGeomSymbol();
					geom_draft_symbol.type = Int32.Parse(attributes["type"]);
					geom_draft_symbol.cs.org.x = Double.Parse(attributes["x"], CultureInfo.InvariantCulture);
					geom_draft_symbol.cs.org.y = Double.Parse(attributes["y"], CultureInfo.InvariantCulture);
					geom_draft_symbol.cs.org.z = Double.Parse(attributes["z"], CultureInfo.InvariantCulture);
					geom_draft_symbol.cs.zvec.x = Double.Parse(attributes["zx"], CultureInfo.InvariantCulture);
					geom_draft_symbol.cs.zvec.y = Double.Parse(attributes["zy"], CultureInfo.InvariantCulture);
					geom_draft_symbol.cs.zvec.z = Double.Parse(attributes["zz"], CultureInfo.InvariantCulture);
					geom_draft_symbol.cs.xvec.x = Double.Parse(attributes["xx"], CultureInfo.InvariantCulture);
					geom_draft_symbol.cs.xvec.y = Double.Parse(attributes["xy"], CultureInfo.InvariantCulture);
					geom_draft_symbol.cs.xvec.z = Double.Parse(attributes["xz"], CultureInfo.InvariantCulture);
					geom_draft_symbol.cs.yvec.x = Double.Parse(attributes["yx"], CultureInfo.InvariantCulture);
					geom_draft_symbol.cs.yvec.y = Double.Parse(attributes["yy"], CultureInfo.InvariantCulture);
					geom_draft_symbol.cs.yvec.z = Double.Parse(attributes["yz"], CultureInfo.InvariantCulture);
					geom_draft_symbol.symbol_type = Int32.Parse(attributes["symbol_type"]);
					geom_draft_symbol.height = Double.Parse(attributes["height"], CultureInfo.InvariantCulture);
					geom_draft_symbol.width_ratio = Double.Parse(attributes["width_ratio"], CultureInfo.InvariantCulture);
					geom_draft_symbol.space_ratio = Double.Parse(attributes["space_ratio"], CultureInfo.InvariantCulture);
					geom_draft_symbol.pnt.x = Double.Parse(attributes["pnt1x"], CultureInfo.InvariantCulture);
					geom_draft_symbol.pnt.y = Double.Parse(attributes["pnt1y"], CultureInfo.InvariantCulture);
					geom_draft_symbol.pnt.z = Double.Parse(attributes["pnt1z"], CultureInfo.InvariantCulture);
					geom_draft = geom_draft_symbol;
					geom_draft.id = Int32.Parse(attributes["id"]);
					if (geom_list == null)
					geom_list = new SxObjArray();
					geom_list.addElement(geom_draft);
					break;
					#endregion

					#region<<GEOM DRAFT(SYMBOL METAL) CONSTRUCTOR>>
				case "sx_inf_geom_draft_symbolmetal":
					SxGeomSymbolMetal geom_draft_symbolmetal = new SxGeomSymbolMetal();
					geom_draft_symbolmetal.type = Int32.Parse(attributes["type"]);
					geom_draft_symbolmetal.cs.org.x = Double.Parse(attributes["x"], CultureInfo.InvariantCulture);
					geom_draft_symbolmetal.cs.org.y = Double.Parse(attributes["y"], CultureInfo.InvariantCulture);
					geom_draft_symbolmetal.cs.org.z = Double.Parse(attributes["z"], CultureInfo.InvariantCulture);
					geom_draft_symbolmetal.cs.zvec.x = Double.Parse(attributes["zx"], CultureInfo.InvariantCulture);
					geom_draft_symbolmetal.cs.zvec.y = Double.Parse(attributes["zy"], CultureInfo.InvariantCulture);
					geom_draft_symbolmetal.cs.zvec.z = Double.Parse(attributes["zz"], CultureInfo.InvariantCulture);
					geom_draft_symbolmetal.cs.xvec.x = Double.Parse(attributes["xx"], CultureInfo.InvariantCulture);
					geom_draft_symbolmetal.cs.xvec.y = Double.Parse(attributes["xy"], CultureInfo.InvariantCulture);
					geom_draft_symbolmetal.cs.xvec.z = Double.Parse(attributes["xz"], CultureInfo.InvariantCulture);
					geom_draft_symbolmetal.cs.yvec.x = Double.Parse(attributes["yx"], CultureInfo.InvariantCulture);
					geom_draft_symbolmetal.cs.yvec.y = Double.Parse(attributes["yy"], CultureInfo.InvariantCulture);
					geom_draft_symbolmetal.cs.yvec.z = Double.Parse(attributes["yz"], CultureInfo.InvariantCulture);
					// Exactly "1" gives MARK_METALMARK, and any other text, including "0" or "2",
					// gives MARK_HEATMARK.
					if (attributes["symbol_type"] == "1")
					geom_draft_symbolmetal.symbol_type = (int)SxDefS.ENTITY.MARK_METALMARK;
					else
					geom_draft_symbolmetal.symbol_type = (int)SxDefS.ENTITY.MARK_HEATMARK;
					geom_draft_symbolmetal.color = Int32.Parse(attributes["color"]);
					geom_draft_symbolmetal.width = Int32.Parse(attributes["width"]);
					geom_draft_symbolmetal.pnt1.x = Double.Parse(attributes["pnt1x"], CultureInfo.InvariantCulture);
					geom_draft_symbolmetal.pnt1.y = Double.Parse(attributes["pnt1y"], CultureInfo.InvariantCulture);
					geom_draft_symbolmetal.pnt1.z = Double.Parse(attributes["pnt1z"], CultureInfo.InvariantCulture);
					geom_draft_symbolmetal.pnt2.x = Double.Parse(attributes["pnt2x"], CultureInfo.InvariantCulture);
					geom_draft_symbolmetal.pnt2.y = Double.Parse(attributes["pnt2y"], CultureInfo.InvariantCulture);
					geom_draft_symbolmetal.pnt2.z = Double.Parse(attributes["pnt2z"], CultureInfo.InvariantCulture);
					geom_draft_symbolmetal.pnt3.x = Double.Parse(attributes["pnt3x"], CultureInfo.InvariantCulture);
					geom_draft_symbolmetal.pnt3.y = Double.Parse(attributes["pnt3y"], CultureInfo.InvariantCulture);
					geom_draft_symbolmetal.pnt3.z = Double.Parse(attributes["pnt3z"], CultureInfo.InvariantCulture);
					geom_draft = geom_draft_symbolmetal;
					geom_draft.id = Int32.Parse(attributes["id"]);
					if (geom_list == null)
					geom_list = new SxObjArray();
					geom_list.addElement(geom_draft);
					break;
					#endregion

					#region<<GEOM DRAFT(INDICATOR) CONSTRUCTOR>>
				// The indicator reads four fixed points, pnt1 to pnt4, and also takes the
				// collected pos_list. Its sx_pos children must come before it.
				case "sx_inf_geom_draft_indicator":
					SxGeomIndicator geom_draft_indicator = new SxGeomIndicator();
					geom_draft_indicator.type = Int32.Parse(attributes["type"]);
					geom_draft_indicator.cs.org.x = Double.Parse(attributes["x"], CultureInfo.InvariantCulture);
					geom_draft_indicator.cs.org.y = Double.Parse(attributes["y"], CultureInfo.InvariantCulture);
					geom_draft_indicator.cs.org.z = Double.Parse(attributes["z"], CultureInfo.InvariantCulture);
					geom_draft_indicator.cs.zvec.x = Double.Parse(attributes["zx"], CultureInfo.InvariantCulture);
					geom_draft_indicator.cs.zvec.y = Double.Parse(attributes["zy"], CultureInfo.InvariantCulture);
					geom_draft_indicator.cs.zvec.z = Double.Parse(attributes["zz"], CultureInfo.InvariantCulture);
					geom_draft_indicator.cs.xvec.x = Double.Parse(attributes["xx"], CultureInfo.InvariantCulture);
					geom_draft_indicator.cs.xvec.y = Double.Parse(attributes["xy"], CultureInfo.InvariantCulture);
					geom_draft_indicator.cs.xvec.z = Double.Parse(attributes["xz"], CultureInfo.InvariantCulture);
					geom_draft_indicator.cs.yvec.x = Double.Parse(attributes["yx"], CultureInfo.InvariantCulture);
					geom_draft_indicator.cs.yvec.y = Double.Parse(attributes["yy"], CultureInfo.InvariantCulture);
					geom_draft_indicator.cs.yvec.z = Double.Parse(attributes["yz"], CultureInfo.InvariantCulture);
					geom_draft_indicator.arrow_type = Int32.Parse(attributes["arrow_type"]);
					geom_draft_indicator.pnt_num = Int32.Parse(attributes["pnt_num"]);
					geom_draft_indicator.height = Double.Parse(attributes["height"], CultureInfo.InvariantCulture);
					geom_draft_indicator.width_ratio = Double.Parse(attributes["width_ratio"], CultureInfo.InvariantCulture);
					geom_draft_indicator.space_ratio = Double.Parse(attributes["space_ratio"], CultureInfo.InvariantCulture);
					geom_draft_indicator.arrow_width = Double.Parse(attributes["arrow_width"], CultureInfo.InvariantCulture);
					geom_draft_indicator.arrow_ang = Double.Parse(attributes["arrow_ang"], CultureInfo.InvariantCulture);
					geom_draft_indicator.dot_diam = Double.Parse(attributes["dot_diam"], CultureInfo.InvariantCulture);
					geom_draft_indicator.pnt1.x = Double.Parse(attributes["pnt1x"], CultureInfo.InvariantCulture);
					geom_draft_indicator.pnt1.y = Double.Parse(attributes["pnt1y"], CultureInfo.InvariantCulture);
					geom_draft_indicator.pnt1.z = Double.Parse(attributes["pnt1z"], CultureInfo.InvariantCulture);
					geom_draft_indicator.pnt2.x = Double.Parse(attributes["pnt2x"], CultureInfo.InvariantCulture);
					geom_draft_indicator.pnt2.y = Double.Parse(attributes["pnt2y"], CultureInfo.InvariantCulture);
					geom_draft_indicator.pnt2.z = Double.Parse(attributes["pnt2z"], CultureInfo.InvariantCulture);
					geom_draft_indicator.pnt3.x = Double.Parse(attributes["pnt3x"], CultureInfo.InvariantCulture);
					geom_draft_indicator.pnt3.y = Double.Parse(attributes["pnt3y"], CultureInfo.InvariantCulture);
					geom_draft_indicator.pnt3.z = Double.Parse(attributes["pnt3z"], CultureInfo.InvariantCulture);
					geom_draft_indicator.pnt4.x = Double.Parse(attributes["pnt4x"], CultureInfo.InvariantCulture);
					geom_draft_indicator.pnt4.y = Double.Parse(attributes["pnt4y"], CultureInfo.InvariantCulture);
					geom_draft_indicator.pnt4.z = Double.Parse(attributes["pnt4z"], CultureInfo.InvariantCulture);
					geom_draft_indicator.pntlist = getPosList();
					geom_draft = geom_draft_indicator;
					geom_draft.id = Int32.Parse(attributes["id"]);
					if (geom_list == null)
					geom_list = new SxObjArray();
					geom_list.addElement(geom_draft);
					// The point list is cleared after use, as it is for the arrow.
					pos_list = null;
					break;
					#endregion

					#region<<GEOM DRAFT(FINISH MARK) CONSTRUCTOR>>
				// The finish mark's position comes from the attributes named pnt1x, pnt1y and
				// pnt1z.
				case "sx_inf_geom_draft_finishmark":
					SxGeomFinishMark geom_draft_finishmark = new SxGeomFinishMark();
					geom_draft_finishmark.type = Int32.Parse(attributes["type"]);
					geom_draft_finishmark.cs.org.x = Double.Parse(attributes["x"], CultureInfo.InvariantCulture);
					geom_draft_finishmark.cs.org.y = Double.Parse(attributes["y"], CultureInfo.InvariantCulture);
					geom_draft_finishmark.cs.org.z = Double.Parse(attributes["z"], CultureInfo.InvariantCulture);
					geom_draft_finishmark.cs.zvec.x = Double.Parse(attributes["zx"], CultureInfo.InvariantCulture);
					geom_draft_finishmark.cs.zvec.y = Double.Parse(attributes["zy"], CultureInfo.InvariantCulture);
					geom_draft_finishmark.cs.zvec.z = Double.Parse(attributes["zz"], CultureInfo.InvariantCulture);
					geom_draft_finishmark.cs.xvec.x = Double.Parse(attributes["xx"], CultureInfo.InvariantCulture);
					geom_draft_finishmark.cs.xvec.y = Double.Parse(attributes["xy"], CultureInfo.InvariantCulture);
					geom_draft_finishmark.cs.xvec.z = Double.Parse(attributes["xz"], CultureInfo.InvariantCulture);
					geom_draft_finishmark.cs.yvec.x = Double.Parse(attributes["yx"], CultureInfo.InvariantCulture);
					geom_draft_finishmark.cs.yvec.y = Double.Parse(attributes["yy"], CultureInfo.InvariantCulture);
					geom_draft_finishmark.cs.yvec.z = Double.Parse(attributes["yz"], CultureInfo.InvariantCulture);
					geom_draft_finishmark.mark_type = Int32.Parse(attributes["mark_type"]);
					geom_draft_finishmark.color = Int32.Parse(attributes["color"]);
					geom_draft_finishmark.width = Int32.Parse(attributes["width"]);
					geom_draft_finishmark.side_leng = Double.Parse(attributes["side_leng"], CultureInfo.InvariantCulture);
					geom_draft_finishmark.pnt.x = Double.Parse(attributes["pnt1x"], CultureInfo.InvariantCulture);
					geom_draft_finishmark.pnt.y = Double.Parse(attributes["pnt1y"], CultureInfo.InvariantCulture);
					geom_draft_finishmark.pnt.z = Double.Parse(attributes["pnt1z"], CultureInfo.InvariantCulture);
					geom_draft = geom_draft_finishmark;
					geom_draft.id = Int32.Parse(attributes["id"]);
					if (geom_list == null)
					geom_list = new SxObjArray();
					geom_list.addElement(geom_draft);
					break;
					#endregion

					#region<<GEOM DRAFT(OTHER) CONSTRUCTOR>>
				// An unclassified draft keeps only its type and id, and it is still appended to
				// geom_list.
				case "sx_inf_geom_draft_other":
					SxGeomOtherDraft geom_draft_other = new SxGeomOtherDraft();
					geom_draft_other.type = Int32.Parse(attributes["type"]);
					geom_draft = geom_draft_other;
					geom_draft.id = Int32.Parse(attributes["id"]);
					if (geom_list == null)
					geom_list = new SxObjArray();
					geom_list.addElement(geom_draft);
					break;
					#endregion

					#region<<GEOM DRAFT(HATCH) CONSTRUCTOR>>
				case "sx_inf_geom_draft_hatch":
					SxGeomHatch geom_draft_hatch = new SxGeomHatch();
					geom_draft_hatch.type = Int32.Parse(attributes["type"]);
					geom_draft_hatch.pattern = Int32.Parse(attributes["pattern"]);
					geom_draft_hatch.ang = Double.Parse(attributes["ang"], CultureInfo.InvariantCulture);
					// The hatch angle passes through radToDeg, while dist, pitch and ex_scale are
					// stored as given.
					geom_draft_hatch.ang = SxMatrix3.radToDeg(geom_draft_hatch.ang);
					geom_draft_hatch.dist = Double.Parse(attributes["dist"], CultureInfo.InvariantCulture);
					geom_draft_hatch.pitch = Double.Parse(attributes["pitch"], CultureInfo.InvariantCulture);
					geom_draft_hatch.ex_scale = Double.Parse(attributes["ex_scale"], CultureInfo.InvariantCulture);
					geom_draft_hatch.ex_name = attributes["ex_name"];
					geom_draft = geom_draft_hatch;
					geom_draft.id = Int32.Parse(attributes["id"]);
					if (geom_list == null)
					geom_list = new SxObjArray();
					geom_list.addElement(geom_draft);
					break;
					#endregion

					#region<<GEOM DRAFT(MARK) CONSTRUCTOR>>
				case "sx_inf_geom_draft_mark":
					SxGeomMark geom_draft_mark = new SxGeomMark();
					geom_draft_mark.type = Int32.Parse(attributes["type"]);
					geom_draft_mark.name = attributes["name"];
					// The mark's angle is read from ang_deg and stored without calling radToDeg,
					// unlike the hatch angle above.
					geom_draft_mark.angle = Double.Parse(attributes["ang_deg"], CultureInfo.InvariantCulture);
					geom_draft_mark.height = Double.Parse(attributes["height"], CultureInfo.InvariantCulture);
					geom_draft_mark.pos.x = Double.Parse(attributes["x"], CultureInfo.InvariantCulture);
					geom_draft_mark.pos.y = Double.Parse(attributes["y"], CultureInfo.InvariantCulture);
					geom_draft_mark.pos.z = Double.Parse(attributes["z"], CultureInfo.InvariantCulture);
					geom_draft = geom_draft_mark;
					geom_draft.id = Int32.Parse(attributes["id"]);
					if (geom_list == null)
					geom_list = new SxObjArray();
					geom_list.addElement(geom_draft);
					break;
					#endregion

				// inf_sys is not appended to a list, so only the newest system entry is kept.
				case "sx_inf_sys":
					inf_sys = new SxInfSys();
					inf_sys.version = Int32.Parse(attributes["version"]);
					inf_sys.level = Int32.Parse(attributes["level"]);
					inf_sys.path = attributes["path"];
					inf_sys.active_layer = Int32.Parse(attributes["layer"]);
					int model_no = Int32.Parse(attributes["model"]);
					// Model numbers 0 and -1 both mean no active model. For example, 5 creates an
					// SxModel with model_id 5, while 0 or -1 sets active_model to null.
					if (model_no != 0 && model_no != -1) {
						inf_sys.active_model = new SxModel();
						inf_sys.active_model.model_id = model_no;
					}
					else {
						inf_sys.active_model = null;
					}
					int pdno = Int32.Parse(attributes["pdno"]);
					// Only a positive pdno creates an active window, so 0 and negative values give
					// null.
					if (pdno > 0) {
						inf_sys.active_window = new SxWindow();
						inf_sys.active_window.pdno = pdno;
					}
					else {
						inf_sys.active_window = null;
					}
					// cross and navi are parsed as integers, so text that is not a number throws.
					// dim, sys3d and plane_lock are compared as text instead, and each is false
					// only for exactly "0".
					if (Int32.Parse(attributes["cross"]) == 0)
					inf_sys.cross = false;
					else
					inf_sys.cross = true;
					inf_sys.grid = Double.Parse(attributes["grid"], CultureInfo.InvariantCulture);
					if (Int32.Parse(attributes["navi"]) == 0)
					inf_sys.navi = false;
					else
					inf_sys.navi = true;
					inf_sys.pen_color = Int32.Parse(attributes["color"]);
					inf_sys.pen_style = Int32.Parse(attributes["style"]);
					inf_sys.pen_width = Int32.Parse(attributes["width"]);
					inf_sys.scale = Double.Parse(attributes["scale"], CultureInfo.InvariantCulture);
					if (attributes["dim"] == "0")
					inf_sys.dim = false;
					else
					inf_sys.dim = true;
					if (attributes["sys3d"] != "0")
					inf_sys.sys3d = true;
					else
					inf_sys.sys3d = false;
					if (attributes["plane_lock"] == "0")
					inf_sys.fix_plane_input = false;
					else
					inf_sys.fix_plane_input = true;
					// is_viewer is true only for exactly 1.
					inf_sys.is_viewer = Int32.Parse(attributes["is_viewer"]) == 1 ? true : false;
					inf_sys.mod_flg = Int32.Parse(attributes["mod_flg"]);
					break;

				// Models collect in model_list, and no case in this method clears that list.
				case "sx_model":
					model = new SxModel();
					model.model_id = Int32.Parse(attributes["model_id"]);

					if (model_list == null)
					model_list = new SxObjArray();
					model_list.addElement(model);
					break;

				// Windows collect in pd_list, and no case in this method clears that list.
				case "sx_pd":
					pd = new SxWindow();
					pd.pdno = Int32.Parse(attributes["pdno"]);

					if (pd_list == null)
					pd_list = new SxObjArray();
					pd_list.addElement(pd);
					break;

				// Views collect in vs_list. Each sx_inf_pd clears vs_list, so the views after a
				// window entry start a new list.
				case "sx_vs":
					vs = new SxVS();
					vs.model_id = Int32.Parse(attributes["model_id"]);
					vs.vsno = Int32.Parse(attributes["vsno"]);
					vs.type = Int32.Parse(attributes["type"]);
					vs.refid = Int32.Parse(attributes["refid"]);

					if (vs_list == null)
					vs_list = new SxObjArray();
					vs_list.addElement(vs);
					break;

				// Wireframes collect in wf_list, and no case in this method clears that list.
				case "sx_wf":
					wf = new SxWF();
					wf.model_id = Int32.Parse(attributes["model_id"]);
					wf.wfno = Int32.Parse(attributes["wfno"]);
					wf.type = Int32.Parse(attributes["type"]);

					if (wf_list == null)
					wf_list = new SxObjArray();
					wf_list.addElement(wf);
					break;

				// Only the plane number is read, and the plane is not appended to any list.
				case "sx_asmplane":
					asmplane = new SxAsmPlane();
					asmplane.plane_no = Int32.Parse(attributes["plane_no"]);
					break;

				case "sx_inf_mat":
					mat = new SxInfMaterial();
					mat.name = attributes["name"];
					mat.matid = attributes["matid"];
					mat.spe_grav = Double.Parse(attributes["spe_grav"], CultureInfo.InvariantCulture);
					// dif and spe each take four integers, d0 to d3 and s0 to s3, so both arrays
					// must already have at least four slots.
					mat.dif[0] = Int32.Parse(attributes["d0"]);
					mat.dif[1] = Int32.Parse(attributes["d1"]);
					mat.dif[2] = Int32.Parse(attributes["d2"]);
					mat.dif[3] = Int32.Parse(attributes["d3"]);
					mat.spe[0] = Int32.Parse(attributes["s0"]);
					mat.spe[1] = Int32.Parse(attributes["s1"]);
					mat.spe[2] = Int32.Parse(attributes["s2"]);
					mat.spe[3] = Int32.Parse(attributes["s3"]);
					mat.shi = Int32.Parse(attributes["shi"]);
					mat.alpha = Int32.Parse(attributes["alpha"]);
					mat.id = Int32.Parse(attributes["id"]);

					if (mat_list == null)
					mat_list = new SxObjArray();
					mat_list.addElement(mat);
					break;

				// inf_model is not appended to a list. is_read_only and is_modify are true for any
				// nonzero number.
				case "sx_inf_model":
					inf_model = new SxInfModel();
					inf_model.path = attributes["path"];
					inf_model.name = attributes["name"];
					inf_model.comment = attributes["comment"];
					inf_model.passwd = attributes["passwd"];
					inf_model.access = Int32.Parse(attributes["access"]);
					if (Int32.Parse(attributes["is_read_only"]) == 0)
					inf_model.is_read_only = false;
					else
					inf_model.is_read_only = true;
					if (Int32.Parse(attributes["is_modify"]) == 0)
					inf_model.is_modify = false;
					else
					inf_model.is_modify = true;
					inf_model.nvs = Int32.Parse(attributes["nvs"]);
					inf_model.nwf = Int32.Parse(attributes["nwf"]);
					break;

				case "sx_inf_pd":
					inf_pd = new SxInfWindow();
					if (attributes["is_base"] == "1")
					inf_pd.is_base = true;
					else
					inf_pd.is_base = false;
					// Every attribute is parsed into a local before use, so a bad value throws
					// before model, vs or wf are built.
					int in_model_id = Int32.Parse(attributes["model_id"]);
					int in_vsno = Int32.Parse(attributes["vsno"]);
					int in_vstype = Int32.Parse(attributes["vstype"]);
					int in_wfno = Int32.Parse(attributes["wfno"]);
					int in_wftype = Int32.Parse(attributes["wftype"]);
					int in_status = Int32.Parse(attributes["status"]);
					int in_xmin = Int32.Parse(attributes["xmin"]);
					int in_ymin = Int32.Parse(attributes["ymin"]);
					int in_xmax = Int32.Parse(attributes["xmax"]);
					int in_ymax = Int32.Parse(attributes["ymax"]);
					int in_mdi_xmin = Int32.Parse(attributes["mdi_xmin"]);
					int in_mdi_ymin = Int32.Parse(attributes["mdi_ymin"]);
					int in_mdi_xmax = Int32.Parse(attributes["mdi_xmax"]);
					int in_mdi_ymax = Int32.Parse(attributes["mdi_ymax"]);
					// A model is created only for a nonzero model_id, and vs and wf are created
					// only when that model exists. For example, model_id 3, vsno 0 and wfno 2 give
					// a model and a wf with no vs. model_id 0 gives none of the three, even when
					// vsno is 4.
					if (in_model_id != 0) {
						inf_pd.model = new SxModel();
						inf_pd.model.model_id = in_model_id;
					}
					if (inf_pd.model != null && in_vsno != 0) {
						inf_pd.vs = new SxVS();
						inf_pd.vs.model_id = in_model_id;
						inf_pd.vs.vsno = in_vsno;
						inf_pd.vs.type = in_vstype;
					}
					if (inf_pd.model != null && in_wfno != 0) {
						inf_pd.wf = new SxWF();
						inf_pd.wf.model_id = in_model_id;
						inf_pd.wf.wfno = in_wfno;
						inf_pd.wf.type = in_wftype;
					}
					inf_pd.status = in_status;
					// The window corners are built from four integers each, once in window
					// coordinates and once in MDI coordinates.
					inf_pd.pmin = new SxPosWindow(in_xmin, in_ymin);
					inf_pd.pmax = new SxPosWindow(in_xmax, in_ymax);
					inf_pd.mdi_pmin = new SxPosMDI(in_mdi_xmin, in_mdi_ymin);
					inf_pd.mdi_pmax = new SxPosMDI(in_mdi_xmax, in_mdi_ymax);
					// vs and vs_list are cleared after each window entry, so any sx_vs that
					// follows belongs to the next grouping.
					vs = null;
					vs_list = null;

					if (inf_pd_list == null)
					inf_pd_list = new SxObjArray();
					inf_pd_list.addElement(inf_pd);
					break;

				case "sx_inf_layer":
					inf_layer = new SxInfLayer();
					inf_layer.no = Int32.Parse(attributes["no"]);
					inf_layer.name = attributes["name"];
					// is_disp and is_search are parsed as integers and are true for any nonzero
					// value.
					if (Int32.Parse(attributes["is_disp"]) != 0)
					inf_layer.is_disp = true;
					else
					inf_layer.is_disp = false;
					if (Int32.Parse(attributes["is_search"]) != 0)
					inf_layer.is_search = true;
					else
					inf_layer.is_search = false;

					if (inf_layer_list == null)
					inf_layer_list = new SxObjArray();
					inf_layer_list.addElement(inf_layer);
					break;

				// inf_wf is kept only in its field, and wireframe info is not appended to a list.
				case "sx_inf_wf":
					inf_wf = new SxInfWF();
					inf_wf.name = attributes["name"];
					inf_wf.type = Int32.Parse(attributes["type"]);
					inf_wf.top_name = attributes["top_name"];
					inf_wf.top_comment = attributes["top_comment"];
					break;

				case "sx_inf_vs":
					inf_vs = new SxInfVS();
					inf_vs.name = attributes["name"];
					// exist_local is true only for exactly "1". angle passes through radToDeg
					// before it is stored.
					if (attributes["has_local"] == "1")
					inf_vs.exist_local = true;
					else
					inf_vs.exist_local = false;
					inf_vs.angle = Double.Parse(attributes["angle"], CultureInfo.InvariantCulture);
					inf_vs.angle = SxMatrix3.radToDeg(inf_vs.angle);
					inf_vs.scale = Double.Parse(attributes["scale"], CultureInfo.InvariantCulture);
					double in_x = Double.Parse(attributes["x"], CultureInfo.InvariantCulture);
					double in_y = Double.Parse(attributes["y"], CultureInfo.InvariantCulture);
					// Only x and y come from the element, and z is fixed at 0.0 for the view
					// origin.
					double in_z = 0.0;
					inf_vs.org = new SxPos(in_x, in_y, in_z);
					inf_vs.comment = attributes["comment"];
					inf_vs.type = Int32.Parse(attributes["type"]);
					// Names that match none of the listed VS_NAME constants fall to the default
					// branch and leave view_type as SxInfVS set it.
					switch(inf_vs.name) {
						case SxDefS.VS_NAME.XY:
							inf_vs.view_type = (int)SxDefS.ViewType.I3D;
							break;
						case SxDefS.VS_NAME.RXZ:
							inf_vs.view_type = (int)SxDefS.ViewType.XZ;
							break;
						case SxDefS.VS_NAME.YZ:
							inf_vs.view_type = (int)SxDefS.ViewType.YZ;
							break;
						case SxDefS.VS_NAME.RYZ:
							inf_vs.view_type = (int)SxDefS.ViewType.RYZ;
							break;
						case SxDefS.VS_NAME.RXY:
							inf_vs.view_type = (int)SxDefS.ViewType.RXY;
							break;
						case SxDefS.VS_NAME.XZ:
							inf_vs.view_type = (int)SxDefS.ViewType.RXZ;
							break;
						default:
							break;
					}
					break;

				case "sx_inf_asmplane":
					inf_asmplane = new SxInfAsmPlane();
					break;

				case "sx_inf_collision":
					inf_collision = new SxInfCollision();
					// Both colliding segments get prmno 1 and is3d true whatever the element says.
					// Only their type and id come from attributes.
					inf_collision.seg1 = new SxEntSeg();
					inf_collision.seg1.type = Int32.Parse(attributes["segtyp1"]);
					inf_collision.seg1.id = Int32.Parse(attributes["segid1"]);
					inf_collision.seg1.prmno = 1;
					inf_collision.seg1.is3d = true;
					inf_collision.seg2 = new SxEntSeg();
					inf_collision.seg2.type = Int32.Parse(attributes["segtyp2"]);
					inf_collision.seg2.id = Int32.Parse(attributes["segid2"]);
					inf_collision.seg2.prmno = 1;
					inf_collision.seg2.is3d = true;
					// The part test compares text, so only the exact string "0" means no part. A
					// nonzero partid fills both id and part_id with the same number. For example,
					// "7" gives id 7 and part_id 7.
					if (attributes["partid1"] == "0") {
						inf_collision.part1 = null;
					}
					else {
						inf_collision.part1 = new SxEntPart();
						inf_collision.part1.type = (int)SxDefS.ENTITY.PART;
						inf_collision.part1.id = Int32.Parse(attributes["partid1"]);
						inf_collision.part1.prmno = 0;
						inf_collision.part1.is3d = true;
						inf_collision.part1.part_id = Int32.Parse(attributes["partid1"]);
					}
					if (attributes["partid2"] == "0") {
						inf_collision.part2 = null;
					}
					else {
						inf_collision.part2 = new SxEntPart();
						inf_collision.part2.type = (int)SxDefS.ENTITY.PART;
						inf_collision.part2.id = Int32.Parse(attributes["partid2"]);
						inf_collision.part2.prmno = 0;
						inf_collision.part2.is3d = true;
						inf_collision.part2.part_id = Int32.Parse(attributes["partid2"]);
					}
					// collision_seg is created only when segid3 is not exactly "0". Otherwise it
					// is not assigned here.
					if (attributes["segid3"] != "0") {
						inf_collision.collision_seg = new SxEntSeg();
						inf_collision.collision_seg.id = Int32.Parse(attributes["segid3"]);
						inf_collision.collision_seg.is3d = true;
						inf_collision.collision_seg.prmno = 1;
						inf_collision.collision_seg.type = Int32.Parse(attributes["segtyp3"]);
					}
					inf_collision.tol = Double.Parse(attributes["tol"], CultureInfo.InvariantCulture);
					inf_collision.ctype = Int32.Parse(attributes["ctyp"]);
					inf_collision.faceno1 = Int32.Parse(attributes["faceno1"]);
					inf_collision.faceno2 = Int32.Parse(attributes["faceno2"]);
					// face_list and pos_list are cleared, so the faces and points that follow
					// collect for this collision.
					face_list = null;
					pos_list = null;
					break;

				// The object is created only when none exists. Repeated sx_inf_collision2 elements
				// all reuse the first one, and nothing in this method resets inf_collision2.
				case "sx_inf_collision2":
					if (inf_collision2 == null)
					inf_collision2 = new SxInfCollision2();
					break;

				// Screen positions are parsed as integers, so fractional text such as "1.5"
				// throws.
				case "sx_scpos":
					scpos = new SxPosWindow();
					scpos.x = Int32.Parse(attributes["x"]);
					scpos.y = Int32.Parse(attributes["y"]);

					if (scpos_list == null)
					scpos_list = new SxObjArray();
					scpos_list.addElement(scpos);
					break;

				// MDI positions are parsed as integers in the same way as screen positions.
				case "sx_mdipos":
					mdi_pos = new SxPosMDI();
					mdi_pos.x = Int32.Parse(attributes["x"]);
					mdi_pos.y = Int32.Parse(attributes["y"]);

					if (mdi_pos_list == null)
					mdi_pos_list = new SxObjArray();
					mdi_pos_list.addElement(mdi_pos);
					break;

				case "sx_inf_print":
					inf_print = new SxInfPrint();
					inf_print.no = Int32.Parse(attributes["no"]);
					inf_print.size = attributes["size"];
					// vertical is false only for exactly "0". The twenty values d0 to d19 fill
					// dinfo[0] to dinfo[19].
					if (attributes["vertical"] == "0")
					inf_print.vertical = false;
					else
					inf_print.vertical = true;
					inf_print.dinfo[0] = Double.Parse(attributes["d0"], CultureInfo.InvariantCulture);
					inf_print.dinfo[1] = Double.Parse(attributes["d1"], CultureInfo.InvariantCulture);
					inf_print.dinfo[2] = Double.Parse(attributes["d2"], CultureInfo.InvariantCulture);
					inf_print.dinfo[3] = Double.Parse(attributes["d3"], CultureInfo.InvariantCulture);
					inf_print.dinfo[4] = Double.Parse(attributes["d4"], CultureInfo.InvariantCulture);
					inf_print.dinfo[5] = Double.Parse(attributes["d5"], CultureInfo.InvariantCulture);
					inf_print.dinfo[6] = Double.Parse(attributes["d6"], CultureInfo.InvariantCulture);
					inf_print.dinfo[7] = Double.Parse(attributes["d7"], CultureInfo.InvariantCulture);
					inf_print.dinfo[8] = Double.Parse(attributes["d8"], CultureInfo.InvariantCulture);
					inf_print.dinfo[9] = Double.Parse(attributes["d9"], CultureInfo.InvariantCulture);
					inf_print.dinfo[10] = Double.Parse(attributes["d10"], CultureInfo.InvariantCulture);
					inf_print.dinfo[11] = Double.Parse(attributes["d11"], CultureInfo.InvariantCulture);
					inf_print.dinfo[12] = Double.Parse(attributes["d12"], CultureInfo.InvariantCulture);
					inf_print.dinfo[13] = Double.Parse(attributes["d13"], CultureInfo.InvariantCulture);
					inf_print.dinfo[14] = Double.Parse(attributes["d14"], CultureInfo.InvariantCulture);
					inf_print.dinfo[15] = Double.Parse(attributes["d15"], CultureInfo.InvariantCulture);
					inf_print.dinfo[16] = Double.Parse(attributes["d16"], CultureInfo.InvariantCulture);
					inf_print.dinfo[17] = Double.Parse(attributes["d17"], CultureInfo.InvariantCulture);
					inf_print.dinfo[18] = Double.Parse(attributes["d18"], CultureInfo.InvariantCulture);
					inf_print.dinfo[19] = Double.Parse(attributes["d19"], CultureInfo.InvariantCulture);

					if (inf_print_list == null)
					inf_print_list = new SxObjArray();
					inf_print_list.addElement(inf_print);
					break;

				// Plot entries are appended to inf_plot_list, and no and name are kept as strings.
				case "sx_inf_plot_list":
					inf_plot = new SxInfPlot();
					inf_plot.no = attributes["no"];
					inf_plot.name = attributes["name"];

					if (inf_plot_list == null)
					inf_plot_list = new SxObjArray();
					inf_plot_list.addElement(inf_plot);
					break;

				// The default plot uses the same SxInfPlot type but is kept only in inf_defplot
				// and not in the list.
				case "sx_inf_def_plot":
					inf_defplot = new SxInfPlot();
					inf_defplot.no = attributes["no"];
					inf_defplot.name = attributes["name"];
					break;

				case "sx_inf_part":
					inf_part = new SxInfPart();
					inf_part.name = attributes["name"];
					inf_part.comment = attributes["comment"];
					inf_part.cs.org.x = Double.Parse(attributes["orgx"], CultureInfo.InvariantCulture);
					inf_part.cs.org.y = Double.Parse(attributes["orgy"], CultureInfo.InvariantCulture);
					inf_part.cs.org.z = Double.Parse(attributes["orgz"], CultureInfo.InvariantCulture);
					inf_part.cs.zvec.x = Double.Parse(attributes["zvecx"], CultureInfo.InvariantCulture);
					inf_part.cs.zvec.y = Double.Parse(attributes["zvecy"], CultureInfo.InvariantCulture);
					inf_part.cs.zvec.z = Double.Parse(attributes["zvecz"], CultureInfo.InvariantCulture);
					inf_part.cs.xvec.x = Double.Parse(attributes["xvecx"], CultureInfo.InvariantCulture);
					inf_part.cs.xvec.y = Double.Parse(attributes["xvecy"], CultureInfo.InvariantCulture);
					inf_part.cs.xvec.z = Double.Parse(attributes["xvecz"], CultureInfo.InvariantCulture);
					// yvec is not read from the element. It is computed from zvec and xvec with
					// SxVec.cross, in that order, so only six axis components come from
					// attributes.
					inf_part.cs.yvec = SxVec.cross(inf_part.cs.zvec, inf_part.cs.xvec);
					if (attributes["is_mirror"] == "0")
					inf_part.is_mirror = false;
					else
					inf_part.is_mirror = true;
					if (attributes["is_external"] == "0")
					inf_part.is_external = false;
					else
					inf_part.is_external = true;
					if (attributes["is_read_only"] == "0")
					inf_part.is_read_only = false;
					else
					inf_part.is_read_only = true;
					// The attribute is_dummy fills the field is_unloaded, and only exactly "0"
					// gives false.
					if (attributes["is_dummy"] == "0")
					inf_part.is_unloaded = false;
					else
					inf_part.is_unloaded = true;
					if (attributes["edit"] == "0")
					inf_part.edit = false;
					else
					inf_part.edit = true;
					inf_part.ref_model_name = attributes["ref_model_name"];
					inf_part.path = attributes["path"];
					// date and time are stored as integers, so their text must be purely numeric.
					inf_part.date = Int32.Parse(attributes["date"]);
					inf_part.time = Int32.Parse(attributes["time"]);
					if (attributes["is_active"] != "0")
					inf_part.is_active = true;
					else
					inf_part.is_active = false;
					if (attributes["has_grp"] != "0")
					inf_part.has_grp = true;
					else
					inf_part.has_grp = false;
					inf_part.id = Int32.Parse(attributes["id"]);

					if (inf_part_list == null)
					inf_part_list = new SxObjArray();
					inf_part_list.addElement(inf_part);
					// When a part tree node is being filled, this part info is linked to it, as
					// sx_ent links the entity.
					if (work_parttree != null)
					work_parttree.inf = inf_part;
					break;

				case "sx_inf_rpart":
					inf_rpart = new SxInfRPart();
					inf_rpart.name = attributes["name"];
					inf_rpart.comment = attributes["comment"];
					inf_rpart.ref_model_name = attributes["ref_model_name"];
					inf_rpart.ref_vs_name = attributes["ref_vs_name"];
					// Angle, position and mirror are read only when has_pos is not exactly "0".
					// Otherwise pos stays unassigned and angle keeps its starting value.
					if (attributes["has_pos"] != "0") {
						inf_rpart.angle = Double.Parse(attributes["angle"], CultureInfo.InvariantCulture);
						inf_rpart.angle = SxMatrix3.radToDeg(inf_rpart.angle);
						inf_rpart.pos = new SxPos();
						inf_rpart.pos.x = Double.Parse(attributes["orgx"], CultureInfo.InvariantCulture);
						inf_rpart.pos.y = Double.Parse(attributes["orgy"], CultureInfo.InvariantCulture);
						inf_rpart.pos.z = Double.Parse(attributes["orgz"], CultureInfo.InvariantCulture);
						// is_mirror is only ever set to true here. An is_mirror of "0" leaves it
						// at the value SxInfRPart starts with.
						if (attributes["is_mirror"] != "0")
						inf_rpart.is_mirror = true;
					}
					inf_rpart.part3d_name = attributes["part3d_name"];
					inf_rpart.id = Int32.Parse(attributes["id"]);

					if (inf_rpart_list == null)
					inf_rpart_list = new SxObjArray();
					inf_rpart_list.addElement(inf_rpart);
					break;

				// Groups collect in inf_grp_list, each with its name, comment and id.
				case "sx_inf_grp":
					inf_grp = new SxInfGrp();
					inf_grp.name = attributes["name"];
					inf_grp.comment = attributes["comment"];
					inf_grp.id = Int32.Parse(attributes["id"]);

					if (inf_grp_list == null)
					inf_grp_list = new SxObjArray();
					inf_grp_list.addElement(inf_grp);
					break;

				case "sx_inf_refer":
					inf_ref = new SxInfRefer();
					inf_ref.kind = Int32.Parse(attributes["kind"]);
					inf_ref.pos.x = Double.Parse(attributes["orgx"], CultureInfo.InvariantCulture);
					inf_ref.pos.y = Double.Parse(attributes["orgy"], CultureInfo.InvariantCulture);
					inf_ref.pos.z = Double.Parse(attributes["orgz"], CultureInfo.InvariantCulture);
					inf_ref.angle = Double.Parse(attributes["angle"], CultureInfo.InvariantCulture);
					// The reference angle passes through radToDeg. is_mirror and is_empty are true
					// for any text other than "0".
					inf_ref.angle = SxMatrix3.radToDeg(inf_ref.angle);
					inf_ref.scale = Double.Parse(attributes["scale"], CultureInfo.InvariantCulture);
					if (attributes["is_mirror"] != "0")
					inf_ref.is_mirror = true;
					else
					inf_ref.is_mirror = false;
					if (attributes["is_empty"] != "0")
					inf_ref.is_empty = true;
					else
					inf_ref.is_empty = false;
					inf_ref.ref_model_name = attributes["ref_model_name"];
					inf_ref.ref_vs_name = attributes["ref_vs_name"];
					inf_ref.id = Int32.Parse(attributes["id"]);

					if (inf_ref_list == null)
					inf_ref_list = new SxObjArray();
					inf_ref_list.addElement(inf_ref);
					break;

				case "sx_inf_file":
					inf_file = new SxInfFile();
					inf_file.type = Int32.Parse(attributes["type"]);
					// dir, read and write are true only for exactly "1", while exc is false only
					// for exactly "0". A value such as "2" therefore makes is_dir false but exc
					// true.
					if (attributes["dir"] == "1")
					inf_file.is_dir = true;
					else
					inf_file.is_dir = false;
					if (attributes["read"] == "1")
					inf_file.read_attr = true;
					else
					inf_file.read_attr = false;
					if (attributes["write"] == "1")
					inf_file.write_attr = true;
					else
					inf_file.write_attr = false;
					inf_file.size = Int32.Parse(attributes["size"]);
					inf_file.cdate = Int32.Parse(attributes["cdate"]);
					inf_file.ctime = Int32.Parse(attributes["ctime"]);
					inf_file.adate = Int32.Parse(attributes["adate"]);
					inf_file.atime = Int32.Parse(attributes["atime"]);
					inf_file.mdate = Int32.Parse(attributes["mdate"]);
					inf_file.mtime = Int32.Parse(attributes["mtime"]);
					inf_file.version = Int32.Parse(attributes["version"]);
					inf_file.level = Int32.Parse(attributes["level"]);
					if (attributes["exc"] == "0")
					inf_file.exc = false;
					else
					inf_file.exc = true;
					inf_file.comment = attributes["comment"];
					inf_file.owner = attributes["owner"];
					inf_file.n_vs = Int32.Parse(attributes["n_vs"]);
					inf_file.n_wf = Int32.Parse(attributes["n_wf"]);
					break;

				case "sx_inf_3dparame":
					inf_3dparam = new SxInf3DParam();
					inf_3dparam.type = Int32.Parse(attributes["type"]);
					// status is false only for exactly "0". ndata fills current_dvalue and fdata
					// fills dvalue.
					if (attributes["status"] == "0")
					inf_3dparam.status = false;
					else
					inf_3dparam.status = true;
					inf_3dparam.name = attributes["name"];
					inf_3dparam.ftype = Int32.Parse(attributes["ftype"]);
					inf_3dparam.current_dvalue = Double.Parse(attributes["ndata"], CultureInfo.InvariantCulture);
					inf_3dparam.dvalue = Double.Parse(attributes["fdata"], CultureInfo.InvariantCulture);
					// The position attributes nx to nz and fx to fz are read only when type is 7.
					// For any other type, current_pos and pos are not set here.
					if (inf_3dparam.type == 7) {
						inf_3dparam.current_pos = new SxPos();
						inf_3dparam.current_pos.x = Double.Parse(attributes["nx"], CultureInfo.InvariantCulture);
						inf_3dparam.current_pos.y = Double.Parse(attributes["ny"], CultureInfo.InvariantCulture);
						inf_3dparam.current_pos.z = Double.Parse(attributes["nz"], CultureInfo.InvariantCulture);
						inf_3dparam.pos = new SxPos();
						inf_3dparam.pos.x = Double.Parse(attributes["fx"], CultureInfo.InvariantCulture);
						inf_3dparam.pos.y = Double.Parse(attributes["fy"], CultureInfo.InvariantCulture);
						inf_3dparam.pos.z = Double.Parse(attributes["fz"], CultureInfo.InvariantCulture);
					}
					inf_3dparam.equation = attributes["formula"];
					inf_3dparam.explain = attributes["explain"];
					inf_3dparam.comment = attributes["comment"];

					if (inf_3dparam_list == null)
					inf_3dparam_list = new SxObjArray();
					inf_3dparam_list.addElement(inf_3dparam);
					break;

				// is_SI is false only for exactly "0". The centre of mass is built straight from
				// cx, cy and cz.
				case "sx_inf_mass":
					inf_mass = new SxInfMass();
					if (attributes["is_SI"] == "0")
					inf_mass.is_SI = false;
					else
					inf_mass.is_SI = true;
					inf_mass.unit_type = Int32.Parse(attributes["unit_type"]);
					inf_mass.volume = Double.Parse(attributes["volume"], CultureInfo.InvariantCulture);
					inf_mass.area = Double.Parse(attributes["area"], CultureInfo.InvariantCulture);
					inf_mass.length = Double.Parse(attributes["length"], CultureInfo.InvariantCulture);
					inf_mass.density = Double.Parse(attributes["density"], CultureInfo.InvariantCulture);
					inf_mass.mass = Double.Parse(attributes["mass"], CultureInfo.InvariantCulture);
					inf_mass.weight = Double.Parse(attributes["weight"], CultureInfo.InvariantCulture);
					inf_mass.pos = new SxPos(Double.Parse(attributes["cx"], CultureInfo.InvariantCulture), Double.Parse(attributes["cy"], CultureInfo.InvariantCulture), Double.Parse(attributes["cz"], CultureInfo.InvariantCulture));
					inf_mass.id = Int32.Parse(attributes["id"]);
					inf_mass.csgsol = Int32.Parse(attributes["csgsol"]);
					inf_mass.prmno = Int32.Parse(attributes["prmno"]);
					inf_mass.faceno = Int32.Parse(attributes["faceno"]);
					inf_mass.edgeno = Int32.Parse(attributes["edgeno"]);
					// The moment state is reset so that the sx_inf_moment elements after this one
					// fill this mass's slots starting from the first.
					inf_moment = null;
					inf_moment_cnt = 0;

					if (inf_mass_list == null)
					inf_mass_list = new SxObjArray();
					inf_mass_list.addElement(inf_mass);
					break;

				case "sx_inf_spe_moment":
					// Specific moment data is stored only when a mass entry exists. Without one,
					// the element is ignored.
					if (inf_mass != null) {
						inf_mass.specific_pos = new SxPos();
						inf_mass.specific_axis = new SxVec();
						inf_mass.specific_pos.x = Double.Parse(attributes["orgx"], CultureInfo.InvariantCulture);
						inf_mass.specific_pos.y = Double.Parse(attributes["orgy"], CultureInfo.InvariantCulture);
						inf_mass.specific_pos.z = Double.Parse(attributes["orgz"], CultureInfo.InvariantCulture);
						inf_mass.specific_axis.x = Double.Parse(attributes["vx"], CultureInfo.InvariantCulture);
						inf_mass.specific_axis.y = Double.Parse(attributes["vy"], CultureInfo.InvariantCulture);
						inf_mass.specific_axis.z = Double.Parse(attributes["vz"], CultureInfo.InvariantCulture);
						inf_mass.specific_moment = Double.Parse(attributes["moment"], CultureInfo.InvariantCulture);
						inf_mass.specific_radius = Double.Parse(attributes["radius"], CultureInfo.InvariantCulture);
					}
					break;

				case "sx_inf_moment":
					inf_moment = new SxInfMoment();
					inf_moment.i_xx = Double.Parse(attributes["i_xx"], CultureInfo.InvariantCulture);
					inf_moment.i_yy = Double.Parse(attributes["i_yy"], CultureInfo.InvariantCulture);
					inf_moment.i_zz = Double.Parse(attributes["i_zz"], CultureInfo.InvariantCulture);
					inf_moment.pi_xy = Double.Parse(attributes["pi_xy"], CultureInfo.InvariantCulture);
					inf_moment.pi_yz = Double.Parse(attributes["pi_yz"], CultureInfo.InvariantCulture);
					inf_moment.pi_zx = Double.Parse(attributes["pi_zx"], CultureInfo.InvariantCulture);
					inf_moment.r_gx = Double.Parse(attributes["r_gx"], CultureInfo.InvariantCulture);
					inf_moment.r_gy = Double.Parse(attributes["r_gy"], CultureInfo.InvariantCulture);
					inf_moment.r_gz = Double.Parse(attributes["r_gz"], CultureInfo.InvariantCulture);
					inf_moment.cs.org.x = Double.Parse(attributes["orgx"], CultureInfo.InvariantCulture);
					inf_moment.cs.org.y = Double.Parse(attributes["orgy"], CultureInfo.InvariantCulture);
					inf_moment.cs.org.z = Double.Parse(attributes["orgz"], CultureInfo.InvariantCulture);
					inf_moment.cs.zvec.x = Double.Parse(attributes["zvecx"], CultureInfo.InvariantCulture);
					inf_moment.cs.zvec.y = Double.Parse(attributes["zvecy"], CultureInfo.InvariantCulture);
					inf_moment.cs.zvec.z = Double.Parse(attributes["zvecz"], CultureInfo.InvariantCulture);
					inf_moment.cs.xvec.x = Double.Parse(attributes["xvecx"], CultureInfo.InvariantCulture);
					inf_moment.cs.xvec.y = Double.Parse(attributes["xvecy"], CultureInfo.InvariantCulture);
					inf_moment.cs.xvec.z = Double.Parse(attributes["xvecz"], CultureInfo.InvariantCulture);
					// yvec is computed from zvec and xvec, as it is for parts.
					inf_moment.cs.yvec = SxVec.cross(inf_moment.cs.zvec, inf_moment.cs.xvec);
					if (inf_mass != null) {
						// The running count decides which slot a moment fills. The first after
						// sx_inf_mass is global, the second is gravity and the third is main. A
						// fourth is built but attached nowhere.
						switch(inf_moment_cnt) {
							case 0:
								inf_mass.inf_global_moment = inf_moment;
								break;
							case 1:
								inf_mass.inf_gravity_moment = inf_moment;
								break;
							case 2:
								inf_mass.inf_main_moment = inf_moment;
								break;
						}
					}
					// The counter advances even when no mass exists, so moments that arrive before
					// any sx_inf_mass still use up slot positions.
					inf_moment_cnt++;
					break;

				case "sx_inf_dist":
					inf_dist = new SxInfDist();
					// The attribute dist1 fills dist, and dist2 keeps its own name.
					inf_dist.dist = Double.Parse(attributes["dist1"], CultureInfo.InvariantCulture);
					inf_dist.dist2 = Double.Parse(attributes["dist2"], CultureInfo.InvariantCulture);
					inf_dist.pos1.x = Double.Parse(attributes["p1x"], CultureInfo.InvariantCulture);
					inf_dist.pos1.y = Double.Parse(attributes["p1y"], CultureInfo.InvariantCulture);
					inf_dist.pos1.z = Double.Parse(attributes["p1z"], CultureInfo.InvariantCulture);
					inf_dist.pos2.x = Double.Parse(attributes["p2x"], CultureInfo.InvariantCulture);
					inf_dist.pos2.y = Double.Parse(attributes["p2y"], CultureInfo.InvariantCulture);
					inf_dist.pos2.z = Double.Parse(attributes["p2z"], CultureInfo.InvariantCulture);
					inf_dist.pos3.x = Double.Parse(attributes["p3x"], CultureInfo.InvariantCulture);
					inf_dist.pos3.y = Double.Parse(attributes["p3y"], CultureInfo.InvariantCulture);
					inf_dist.pos3.z = Double.Parse(attributes["p3z"], CultureInfo.InvariantCulture);
					inf_dist.pos4.x = Double.Parse(attributes["p4x"], CultureInfo.InvariantCulture);
					inf_dist.pos4.y = Double.Parse(attributes["p4y"], CultureInfo.InvariantCulture);
					inf_dist.pos4.z = Double.Parse(attributes["p4z"], CultureInfo.InvariantCulture);
					break;

				case "sx_draft_atr":
					// A new draft attribute set clears every sub-attribute field and the text
					// list. Each attribute element that follows therefore belongs to this set.
					draft_atr = new SxDraftAtr();
					draft_atr_text = null;
					draft_atr_text_list = null;
					draft_atr_general = null;
					draft_atr_word = null;
					draft_atr_notation = null;
					draft_atr_smark = null;
					draft_atr_balloon = null;
					draft_atr_weld = null;
					draft_atr_geotol = null;
					draft_atr_dimform = null;
					draft_atr_appdim = null;
					break;

				// The general attributes do not clear the text attribute or its list, unlike the
				// word, smark, balloon, weld, geotol and appdim elements.
				case "sx_draft_atr_general":
					draft_atr_general = new SxDraftAtrGeneral();
					SxDraftAtrGeneral d_atr_general = draft_atr_general;
					d_atr_general.color = Int32.Parse(attributes["color"]);
					d_atr_general.width = Int32.Parse(attributes["width"]);
					d_atr_general.aidline_extlen = Double.Parse(attributes["aidline_extlen"], CultureInfo.InvariantCulture);
					d_atr_general.aidline_space = Double.Parse(attributes["aidline_space"], CultureInfo.InvariantCulture);
					d_atr_general.aidline_tilt = Double.Parse(attributes["aidline_tilt"], CultureInfo.InvariantCulture);
					d_atr_general.arrow_type = Int32.Parse(attributes["arrow_type"]);
					// disp_baseline is false only for exactly "0".
					if (attributes["disp_baseline"] == "0")
					d_atr_general.disp_baseline = false;
					else
					d_atr_general.disp_baseline = true;
					d_atr_general.arrow_width = Double.Parse(attributes["arrow_width"], CultureInfo.InvariantCulture);
					d_atr_general.arrow_ang = Double.Parse(attributes["arrow_ang"], CultureInfo.InvariantCulture);
					d_atr_general.dot_diam = Double.Parse(attributes["dot_diam"], CultureInfo.InvariantCulture);
					break;

				// The word attribute reads no values of its own. It only clears the text state so
				// its text children collect fresh.
				case "sx_draft_atr_word":
					draft_atr_word = new SxDraftAtrWord();
					draft_atr_text = null;
					draft_atr_text_list = null;
					break;

				// The notation attributes leave the text state as it is. suppress is false only
				// for exactly "0".
				case "sx_draft_atr_notation":
					draft_atr_notation = new SxDraftAtrNotation();
					SxDraftAtrNotation d_atr_notation = draft_atr_notation;
					d_atr_notation.rouway = Int32.Parse(attributes["rouway"]);
					d_atr_notation.round = Int32.Parse(attributes["round"]);
					if (attributes["suppress"] == "0")
					d_atr_notation.suppress = false;
					else
					d_atr_notation.suppress = true;
					d_atr_notation.multiple_mode = Int32.Parse(attributes["multiple_mode"]);
					d_atr_notation.multiple = Double.Parse(attributes["multiple"], CultureInfo.InvariantCulture);
					d_atr_notation.dimtol1_ratio = Double.Parse(attributes["dimtol1_ratio"], CultureInfo.InvariantCulture);
					d_atr_notation.dimtol2_ratio = Double.Parse(attributes["dimtol2_ratio"], CultureInfo.InvariantCulture);
					d_atr_notation.dimtol2_space = Double.Parse(attributes["dimtol2_space"], CultureInfo.InvariantCulture);
					d_atr_notation.dimtol_pos = Int32.Parse(attributes["dimtol_pos"]);
					d_atr_notation.angtype = Int32.Parse(attributes["angtype"]);
					d_atr_notation.dispang = Int32.Parse(attributes["dispang"]);
					d_atr_notation.dispang_angdim = Int32.Parse(attributes["dispang_angdim"]);
					d_atr_notation.dimval_scale = Double.Parse(attributes["dimval_scale"], CultureInfo.InvariantCulture);
					break;

				// The surface mark attribute reads no values and only clears the text state for
				// its children.
				case "sx_draft_atr_smark":
					draft_atr_smark = new SxDraftAtrSmark();
					draft_atr_text = null;
					draft_atr_text_list = null;
					break;

				// The balloon attribute clears the text state before its own values are read.
				// auto_size is false only for exactly "0".
				case "sx_draft_atr_balloon":
					draft_atr_text = null;
					draft_atr_text_list = null;
					draft_atr_balloon = new SxDraftAtrBalloon();
					SxDraftAtrBalloon d_atr_balloon = draft_atr_balloon;
					d_atr_balloon.diameter = Double.Parse(attributes["diameter"], CultureInfo.InvariantCulture);
					if (attributes["auto_size"] == "0")
					d_atr_balloon.auto_size = false;
					else
					d_atr_balloon.auto_size = true;
					break;

				// The weld attribute clears the text state and stores eight ratios.
				case "sx_draft_atr_weld":
					draft_atr_text = null;
					draft_atr_text_list = null;
					draft_atr_weld = new SxDraftAtrWeld();
					SxDraftAtrWeld d_atr_weld = draft_atr_weld;
					d_atr_weld.route_ratio = Double.Parse(attributes["route_ratio"], CultureInfo.InvariantCulture);
					d_atr_weld.ang_ratio = Double.Parse(attributes["ang_ratio"], CultureInfo.InvariantCulture);
					d_atr_weld.form_cir_ratio = Double.Parse(attributes["form_cir_ratio"], CultureInfo.InvariantCulture);
					d_atr_weld.form_site_ratio = Double.Parse(attributes["form_site_ratio"], CultureInfo.InvariantCulture);
					d_atr_weld.form_base_ratio = Double.Parse(attributes["form_base_ratio"], CultureInfo.InvariantCulture);
					d_atr_weld.form_baseline_head_ratio = Double.Parse(attributes["form_baseline_head_ratio"], CultureInfo.InvariantCulture);
					d_atr_weld.form_baseline_tail_ratio = Double.Parse(attributes["form_baseline_tail_ratio"], CultureInfo.InvariantCulture);
					d_atr_weld.form_tail_ratio = Double.Parse(attributes["form_tail_ratio"], CultureInfo.InvariantCulture);
					break;

				// The geotol attribute clears the text state. datum_fill is false only for exactly
				// "0".
				case "sx_draft_atr_geotol":
					draft_atr_text = null;
					draft_atr_text_list = null;
					draft_atr_geotol = new SxDraftAtrGeoTol();
					SxDraftAtrGeoTol d_atr_geotol = draft_atr_geotol;
					d_atr_geotol.frame_ratio = Double.Parse(attributes["frame_ratio"], CultureInfo.InvariantCulture);
					if (attributes["datum_fill"] == "0")
					d_atr_geotol.datum_fill = false;
					else
					d_atr_geotol.datum_fill = true;
					d_atr_geotol.datum_ratio = Double.Parse(attributes["datum_ratio"], CultureInfo.InvariantCulture);
					break;

				// The dimform attribute reads nine lengths and spacings and does not touch the
				// text state.
				case "sx_draft_atr_dimform":
					draft_atr_dimform = new SxDraftAtrDimForm();
					SxDraftAtrDimForm d_atr_dimform = draft_atr_dimform;
					d_atr_dimform.dimval_space = Double.Parse(attributes["dimval_space"], CultureInfo.InvariantCulture);
					d_atr_dimform.note_underline_len = Double.Parse(attributes["note_underline_len"], CultureInfo.InvariantCulture);
					d_atr_dimform.underline1_len = Double.Parse(attributes["underline1_len"], CultureInfo.InvariantCulture);
					d_atr_dimform.underline2_len = Double.Parse(attributes["underline2_len"], CultureInfo.InvariantCulture);
					d_atr_dimform.step_space = Double.Parse(attributes["step_space"], CultureInfo.InvariantCulture);
					d_atr_dimform.prog_diameter = Double.Parse(attributes["prog_diameter"], CultureInfo.InvariantCulture);
					d_atr_dimform.prog_space = Double.Parse(attributes["prog_space"], CultureInfo.InvariantCulture);
					d_atr_dimform.prog_bend_width = Double.Parse(attributes["prog_bend_width"], CultureInfo.InvariantCulture);
					d_atr_dimform.note_space = Double.Parse(attributes["note_space"], CultureInfo.InvariantCulture);
					break;

				// The appdim attribute clears the text state and stores two lengths.
				case "sx_draft_appdim":
					draft_atr_text = null;
					draft_atr_text_list = null;
					draft_atr_appdim = new SxDraftAtrAppDim();
					SxDraftAtrAppDim d_atr_appdim = draft_atr_appdim;
					d_atr_appdim.finish_mark_len = Double.Parse(attributes["finish_mark_len"], CultureInfo.InvariantCulture);
					d_atr_appdim.delta_len = Double.Parse(attributes["delta_len"], CultureInfo.InvariantCulture);
					break;

				case "sx_draft_atr_text":
					draft_atr_text = new SxDraftAtrText();
					// font is false only for exactly "0". font_name is stored as given, with no
					// decoding.
					if (attributes["font"] == "0")
					draft_atr_text.font = false;
					else
					draft_atr_text.font = true;
					draft_atr_text.font_name = attributes["font_name"];
					draft_atr_text.height = Double.Parse(attributes["height"], CultureInfo.InvariantCulture);
					draft_atr_text.width_ratio = Double.Parse(attributes["width_ratio"], CultureInfo.InvariantCulture);
					draft_atr_text.tilt = Int32.Parse(attributes["tilt"]);
					draft_atr_text.space_ratio = Double.Parse(attributes["space_ratio"], CultureInfo.InvariantCulture);
					draft_atr_text.row_space = Double.Parse(attributes["row_space"], CultureInfo.InvariantCulture);
					draft_atr_text.color = Int32.Parse(attributes["color"]);
					draft_atr_text.width = Int32.Parse(attributes["width"]);

					// Each text setting is appended to draft_atr_text_list. sx_draft_atr and the
					// word, smark, balloon, weld, geotol and appdim elements clear that list, so
					// the settings that follow one of them form their own list.
					if (draft_atr_text_list == null)
					draft_atr_text_list = new SxObjArray();
					draft_atr_text_list.addElement(draft_atr_text);
					break;

				case "sx_inf_search_ent_type":
					inf_search_ent = new SxInfSearchEntType();
					// The search elements each reset b_value_list, so the values that follow
					// belong to the newest search object.
					b_value_list = null;
					// refer_vs and refer_model are true for any text other than exactly "0".
					if (attributes["vs_ref"] != "0")
					inf_search_ent.draw.refer_vs = true;
					else
					inf_search_ent.draw.refer_vs = false;
					if (attributes["model_ref"] != "0")
					inf_search_ent.draw.refer_model = true;
					else
					inf_search_ent.draw.refer_model = false;
					break;

				case "sx_inf_search_line_style":
					inf_search_line_style = new SxInfSearchLineStyle();
					b_value_list = null;
					break;

				case "sx_inf_search_line_width":
					inf_search_line_width = new SxInfSearchLineWidth();
					b_value_list = null;
					break;

				case "sx_inf_search_color":
					inf_search_color = new SxInfSearchColor();
					b_value_list = null;
					break;

				// A selection clears the entity, point, edge and face fields and their lists, so
				// the hit data that follows starts empty.
				case "sx_inf_select":
					inf_select = new SxInfSelect();
					inf_select.status = Int32.Parse(attributes["status"]);
					inf_select.pos_status = Int32.Parse(attributes["pos_status"]);
					ent = null;
					pos = null;
					entlist = null;
					pos_list = null;
					edge = null;
					edge_list = null;
					face = null;
					face_list = null;
					break;

				// Each hit entry clears the same state as sx_inf_select but keeps inf_select. The
				// children of each hit therefore collect fresh lists under one selection.
				case "sx_inf_select_hitinf":
					ent = null;
					pos = null;
					entlist = null;
					pos_list = null;
					edge = null;
					edge_list = null;
					face = null;
					face_list = null;
					break;

				case "sx_inf_hole":
					inf_hole = new SxInfHole();
					inf_hole.name = attributes["name"];
					inf_hole.detail_name = attributes["detail_name"];
					inf_hole.pattern_name = attributes["hole_yobi"];
					inf_hole.hole_type = attributes["hole_type"];
					inf_hole.hole_yobi = attributes["hole_yobi"];
					inf_hole.modeltype = Int32.Parse(attributes["modeltype"]);
					inf_hole.cs.org.x = Double.Parse(attributes["orgx"], CultureInfo.InvariantCulture);
					inf_hole.cs.org.y = Double.Parse(attributes["orgy"], CultureInfo.InvariantCulture);
					inf_hole.cs.org.z = Double.Parse(attributes["orgz"], CultureInfo.InvariantCulture);
					inf_hole.cs.zvec.x = Double.Parse(attributes["zvecx"], CultureInfo.InvariantCulture);
					inf_hole.cs.zvec.y = Double.Parse(attributes["zvecy"], CultureInfo.InvariantCulture);
					inf_hole.cs.zvec.z = Double.Parse(attributes["zvecz"], CultureInfo.InvariantCulture);
					inf_hole.cs.xvec.x = Double.Parse(attributes["xvecx"], CultureInfo.InvariantCulture);
					inf_hole.cs.xvec.y = Double.Parse(attributes["xvecy"], CultureInfo.InvariantCulture);
					inf_hole.cs.xvec.z = Double.Parse(attributes["xvecz"], CultureInfo.InvariantCulture);
					// yvec is computed from zvec and xvec with SxVec.cross, so only the x and z
					// axes come from the element.
					inf_hole.cs.yvec = SxVec.cross(inf_hole.cs.zvec, inf_hole.cs.xvec);
					inf_hole.id = Int32.Parse(attributes["id"]);
					inf_hole.hole_number = Int32.Parse(attributes["hole_number"]);
					inf_hole.tap_type = Int32.Parse(attributes["tap_type"]);
					inf_hole.num_th = Int32.Parse(attributes["num_th"]);
					inf_hole.dir_th = Int32.Parse(attributes["dir_th"]);
					inf_hole.d_type = attributes["d_type"];
					// penetrate is true only when the value parses to 1.
					if (Int32.Parse(attributes["penetrate"]) == 1)
					inf_hole.penetrate = true;
					else
					inf_hole.penetrate = false;
					inf_hole.u_name = attributes["u_name"];
					// face_list and the parameter list are cleared, so the faces and parameters
					// that follow belong to this hole.
					face_list = null;
					inf_hole_param_list = null;
					break;

				// Hole parameters are appended to inf_hole_param_list, which each sx_inf_hole
				// resets.
				case "sx_inf_hole_param":
					inf_hole_param = new SxInfHole.Param();
					inf_hole_param.pname = attributes["pname"];
					inf_hole_param.pname_raw = attributes["pname_raw"];
					inf_hole_param.value = Double.Parse(attributes["value"], CultureInfo.InvariantCulture);

					if (inf_hole_param_list == null)
					inf_hole_param_list = new SxObjArray();
					inf_hole_param_list.addElement(inf_hole_param);
					break;

				case "sx_inf_machined_surface":
					inf_face = new SxInfMachinedSurface();
					inf_face.roughness = attributes["roughness"];
					inf_face.proway = attributes["proway"];
					inf_face.streak = attributes["streak"];
					inf_face.face_type = Int32.Parse(attributes["face_type"]);
					inf_face.cs.org.x = Double.Parse(attributes["orgx"], CultureInfo.InvariantCulture);
					inf_face.cs.org.y = Double.Parse(attributes["orgy"], CultureInfo.InvariantCulture);
					inf_face.cs.org.z = Double.Parse(attributes["orgz"], CultureInfo.InvariantCulture);
					inf_face.cs.zvec.x = Double.Parse(attributes["zvecx"], CultureInfo.InvariantCulture);
					inf_face.cs.zvec.y = Double.Parse(attributes["zvecy"], CultureInfo.InvariantCulture);
					inf_face.cs.zvec.z = Double.Parse(attributes["zvecz"], CultureInfo.InvariantCulture);
					inf_face.cs.xvec.x = Double.Parse(attributes["xvecx"], CultureInfo.InvariantCulture);
					inf_face.cs.xvec.y = Double.Parse(attributes["xvecy"], CultureInfo.InvariantCulture);
					inf_face.cs.xvec.z = Double.Parse(attributes["xvecz"], CultureInfo.InvariantCulture);
					// yvec is computed from zvec and xvec, as for holes.
					inf_face.cs.yvec = SxVec.cross(inf_face.cs.zvec, inf_face.cs.xvec);
					inf_face.id = Int32.Parse(attributes["id"]);
					// This clears the single face field but not face_list, and it clears the
					// parameter list so this surface's parameters start fresh.
					face = null;
					inf_face_param_list = null;
					break;

				// Surface parameters collect in inf_face_param_list, which each
				// sx_inf_machined_surface resets.
				case "sx_inf_machined_surface_param":
					inf_face_param = new SxInfMachinedSurface.Param();
					inf_face_param.pname = attributes["pname"];
					inf_face_param.value = Double.Parse(attributes["value"], CultureInfo.InvariantCulture);

					if (inf_face_param_list == null)
					inf_face_param_list = new SxObjArray();
					inf_face_param_list.addElement(inf_face_param);
					break;

				case "sx_inf_file2":
					inf_file2 = new SxInfFileModel.Inf2();
					inf_file2.scale = Double.Parse(attributes["scale"], CultureInfo.InvariantCulture);
					// The two existence flags are only ever set to true here. A value of "0"
					// leaves them at SxInfFileModel.Inf2's starting value.
					if (attributes["exist_2dent"] != "0") {
						inf_file2.exist_2dent = true;
					}
					if (attributes["exist_3dent"] != "0") {
						inf_file2.exist_3dent = true;
					}

					if (inf_file2_list == null)
					inf_file2_list = new SxObjArray();
					inf_file2_list.addElement(inf_file2);
					break;

				case "sx_rm":
					matrix3 = new SxMatrix3();
					// Row 0 comes from the x-vector attributes, row 1 from the y-vector and row 2
					// from the z-vector. vec must already hold three SxVec entries.
					matrix3.vec[0].x = Double.Parse(attributes["xvecx"], CultureInfo.InvariantCulture);
					matrix3.vec[0].y = Double.Parse(attributes["xvecy"], CultureInfo.InvariantCulture);
					matrix3.vec[0].z = Double.Parse(attributes["xvecz"], CultureInfo.InvariantCulture);
					matrix3.vec[1].x = Double.Parse(attributes["yvecx"], CultureInfo.InvariantCulture);
					matrix3.vec[1].y = Double.Parse(attributes["yvecy"], CultureInfo.InvariantCulture);
					matrix3.vec[1].z = Double.Parse(attributes["yvecz"], CultureInfo.InvariantCulture);
					matrix3.vec[2].x = Double.Parse(attributes["zvecx"], CultureInfo.InvariantCulture);
					matrix3.vec[2].y = Double.Parse(attributes["zvecy"], CultureInfo.InvariantCulture);
					matrix3.vec[2].z = Double.Parse(attributes["zvecz"], CultureInfo.InvariantCulture);

					if (matrix3_list == null)
					matrix3_list = new SxObjArray();
					matrix3_list.addElement(matrix3);
					break;

				case "sx_inf_purchased":
					// inf_purchased is cleared first so that an entry from an earlier element is
					// never appended again when exist_flag is not 1.
					inf_purchased = null;
					if (Int32.Parse(attributes["exist_flag"]) == 1) {
						String str_buf = null;
						inf_purchased = new SxInfPurchased();
						inf_purchased.pid = Int32.Parse(attributes["pid"]);
						inf_purchased.major_type = Int32.Parse(attributes["major_type"]);
						inf_purchased.minor_type = Int32.Parse(attributes["minor_type"]);
						str_buf = attributes["serial_number"];
						// Empty strings are not decoded, so serial_number and maker_name keep
						// their starting values. Non-empty ones are replaced by
						// Base64StringToString's result.
						if (str_buf.Length > 0) {
							inf_purchased.serial_number = SxSys.Base64StringToString(str_buf);
						}
						str_buf = attributes["maker_name"];
						if (str_buf.Length > 0) {
							inf_purchased.maker_name = SxSys.Base64StringToString(str_buf);
						}
					}
					// With no purchased entry, the case ends here and nothing is added to
					// inf_purchasedlist.
					if (inf_purchased == null)
					break;
					if (inf_purchasedlist == null)
					inf_purchasedlist = new SxObjArray();
					inf_purchasedlist.addElement(inf_purchased);
					break;
			}
		}
		#endregion

	}
}
