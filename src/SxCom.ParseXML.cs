/*
 * Reads an XML reply stream node by node with XmlTextReader and fills this object's fields with
 * the results. Start tags call createObject and, for part trees, link each new SxInfPartTree to
 * its parent. Text nodes are split into lines and parsed into scalar values that pile up in list
 * fields such as b_value_list and i_value_list. End tags then gather those lists and pending
 * objects into the composite result objects. All of this state lives in instance fields shared
 * across iterations, so a child element must close before its parent's end tag reads what it left
 * behind.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Globalization;

namespace sxnet 
{
	internal
	partial class SxCom 
	{
		/// <summary>
		/// Makes a single pass over the stream; there is no return value, and results are left in
		/// fields such as inf_sys, geom_list, inf_parttree and sx_err.
		/// </summary>
		protected void parseXML(Stream xmlStream)
		{
			// Holds the name of the most recent start or end tag, so text that follows an end tag
			// is dispatched under the closed element's name.
			string   nodeName = null;
			// Holds the last non-empty line of sx_err text, which becomes the message when sx_err
			// closes.
			string     err_string = "";
			// Text is split on '\n' only, so a multi-line text node gives one token per line.
			char[]   separator = { '\n' };
			// Shared by every copy loop below and by the debug attribute print.
			int      i;

			XmlTextReader reader = new XmlTextReader(xmlStream);
			// With no resolver, external resources named by the document are not fetched.
			reader.XmlResolver = null;
			// Kept across iterations, so at any end tag it holds the attributes of the most
			// recently opened element, which are the element's own only when nothing opened inside
			// it.
			SxXmlAttrArray attrs = null;
			while(reader.Read()) {
				XmlNodeType nType = reader.NodeType;
				switch(nType) {
				case XmlNodeType.Element:
					nodeName = reader.Name;
					// Read before getAttributes, because that call moves the reader onto an
					// attribute node, where IsEmptyElement no longer reports the element.
					bool isEmpty = reader.IsEmptyElement;
					if(debug == true) {
						Console.Write("<" + reader.Name);
					}
					// Leaves the reader on the last attribute; the next Read moves on past the
					// element from there.
					attrs = getAttributes(reader);
					if(debug == true) {
						for(i = 0; i < attrs.Length; i++) Console.Write(" " + attrs.getKey(i) + "=\"" + attrs[i] + "\"");
						Console.WriteLine(">");
					}

					switch(nodeName) {
					case "sx_str":
						// Clearing sx_string makes the text handler start a fresh string for this
						// element instead of appending to the previous one.
						sx_string = null;
						break;
					// parent_parttree acts as the current position in the tree: each new node
					// becomes the child of the open node and then the open node itself, and the
					// first node created becomes the root inf_parttree.
					case "sx_inf_parttree":
						// tree の作成
						work_parttree = new SxInfPartTree();
						// parent の設定
						work_parttree.parent = parent_parttree;
						// root の設定
						if (inf_parttree == null) {
							inf_parttree = work_parttree;
						}
						// 子供のリストに自分を登録
						if (parent_parttree != null) {
							if (parent_parttree.child_array == null) {
								parent_parttree.child_array = new SxObjArray();
							}
							// Children are kept in document order here and turned into a typed
							// array when this node closes.
							parent_parttree.child_array.addElement(work_parttree);
						}
						// 次の候補
						parent_parttree = work_parttree;
						// 部品名を
						sx_string = null;
						// 部品情報を消す
						inf_part = null;
						// 要素を消す
						ent = null;
						break;
					}
					// 子供たちのを用意
					createObject(nodeName, attrs);
					// A self-closing element has no end tag, so its end-tag step is taken here.
					if(isEmpty) goto case XmlNodeType.EndElement;
					// Reached only for elements that have an end tag of their own.
					break;
				// Entered for a real end tag or through the goto for a self-closing element; in
				// both cases reader.Name is the element's name.
				case XmlNodeType.EndElement:
					nodeName = reader.Name;
					switch(nodeName) {
					case "sx_err":
						if(nodeName == "sx_err") {
							int[] ir = new int[3];
							// The three codes come from attributes ir0, ir1 and ir2, and int.Parse
							// throws FormatException on text that is not an integer, which ends
							// the parse.
							ir[0] = int.Parse(attrs["ir0"]);
							ir[1] = int.Parse(attrs["ir1"]);
							ir[2] = int.Parse(attrs["ir2"]);
							sx_err = new SxException(ir, err_string);
						}
						break;
					case "sx_inf_sys":
						// Without an inf_sys object created earlier, the collected values are left
						// as they are.
						if(inf_sys == null) break;

						inf_sys.active_vs = getVS();
						inf_sys.active_wf = getWF();
						inf_sys.active_asmplane = getAsmPlane();
						inf_sys.active_part    = (SxEntPart)getEnt();
						inf_sys.models         = getModelList();
						inf_sys.windows        = getWindowList();
						// A coordinate system is built only when both a position list and at least
						// two vectors were collected; with fewer than two vectors the break leaves
						// cs unchanged rather than null.
						if (pos_list != null && vec_list != null) {
							if (vec_list.Length < 2) break;
							SxPos[]  cs_pos_list = getPosList();
							SxVec[]  cs_vec_list = getVecList();
							inf_sys.cs = new SxCoordSys(cs_pos_list[0], cs_vec_list[0], cs_vec_list[1]);
						} else {
							inf_sys.cs = null;
						}
						break;
					case "sx_asmplane":
						asmplane.plane_wf = getWF();
						asmplane.plane_vs = getVS();
						if (asmplane_list == null) asmplane_list = new SxObjArray();
						asmplane_list.addElement(asmplane);
						break;
					case "sx_inf_vs":
						if(inf_vs == null) break;

						SxVec[]   vs_vec_list = getVecList();
						// Here the first vector is z and the second is x, and y is the cross
						// product of z and x in that order.
						inf_vs.local = new SxCoordSys();
						inf_vs.local.org      = getPos();
						inf_vs.local.zvec     = vs_vec_list[0];
						inf_vs.local.xvec     = vs_vec_list[1];
						inf_vs.local.yvec     = SxVec.cross(vs_vec_list[0], vs_vec_list[1]);
						// Clearing pos and vec_list keeps the next element from reusing this
						// element's position and vectors.
						pos = null;
						vec_list = null;
						break;
					case "sx_inf_asmplane":
						inf_asmplane.wf = getWF();
						inf_asmplane.vs = getVS();
						SxVec[]   vec_list2 = getVecList();
						// Unlike sx_inf_vs, the first vector is x and the second is y, and z is
						// the cross product of x and y.
						inf_asmplane.cs = new SxCoordSys();
						inf_asmplane.cs.org      = getPos();
						inf_asmplane.cs.xvec     = vec_list2[0];
						inf_asmplane.cs.yvec     = vec_list2[1];
						inf_asmplane.cs.zvec     = SxVec.cross(vec_list2[0], vec_list2[1]);
						pos = null;
						vec_list = null;
						if (inf_asmplanelist == null) inf_asmplanelist = new SxObjArray();
						inf_asmplanelist.addElement(inf_asmplane);
						break;
					case "sx_inf_mass" :
						inf_moment_cnt = 0;
						break;
					case "sx_str":
						// An sx_str with no text still adds an empty string, so the string list
						// keeps one entry per element.
						if(sx_string == null) sx_string = "";
						if (sx_string_list == null) sx_string_list = new SxObjArray();
						sx_string_list.addElement(sx_string);
						// i_value is the last sx_int parsed; when it is nonzero the next i_value
						// strings are joined into ex_inf and decoded from Base64 once the count is
						// reached, e.g. i_value 3 appends three strings, then count 3 triggers the
						// decode and resets count to 0.
						if (work_parttree != null && i_value != 0) {
							if (count < i_value) {
								work_parttree.ex_inf += sx_string;
								count++;
							}
							if (count >= i_value) {
								// Decode Base64 string
								work_parttree.ex_inf = SxSys.Base64StringToString(work_parttree.ex_inf);
								count = 0;
							}
						}
						break;
					case "sx_inf_geom_spline2d":
						(geom_edge as SxGeomSpline2D).vec_list = getVecList();
						vec_list = null;
						break;
					case "sx_draft_atr_word":
						// The four texts are taken by position 0 to 3 from draft_atr_text_list, in
						// the order their elements closed.
						draft_atr_word.dim_word  = (SxDraftAtrText)draft_atr_text_list[0];
						draft_atr_word.dim_word1 = (SxDraftAtrText)draft_atr_text_list[1];
						draft_atr_word.dim_word2 = (SxDraftAtrText)draft_atr_text_list[2];
						draft_atr_word.dim_word3 = (SxDraftAtrText)draft_atr_text_list[3];
						break;
					case "sx_draft_atr_smark":
						draft_atr_smark.dim_word = draft_atr_text;
						break;
					case "sx_draft_atr_balloon":
						draft_atr_balloon.dim_word = draft_atr_text;
						break;
					case "sx_draft_atr_weld":
						draft_atr_weld.dim_word = draft_atr_text;
						break;
					case "sx_draft_atr_geotol":
						draft_atr_geotol.dim_word = draft_atr_text;
						break;
					case "sx_draft_appdim":
						draft_atr_appdim.arrow_word  = (SxDraftAtrText)draft_atr_text_list[0];
						draft_atr_appdim.cutline_word  = (SxDraftAtrText)draft_atr_text_list[1];
						break;
					case "sx_draft_atr":
						// Combines the sub-attributes that earlier end tags left in fields, so
						// each of those children must close before sx_draft_atr does.
						draft_atr.general  = draft_atr_general;
						draft_atr.word      = draft_atr_word;
						draft_atr.notation  = draft_atr_notation;
						draft_atr.smark     = draft_atr_smark;
						draft_atr.balloon   = draft_atr_balloon;
						draft_atr.weld      = draft_atr_weld;
						draft_atr.geotol    = draft_atr_geotol;
						draft_atr.dimform   = draft_atr_dimform;
						draft_atr.appdim    = draft_atr_appdim;
						break;
					case "sx_inf_search_ent_type":
						// Each flag is read from a fixed position in the list of sx_bool values,
						// the positions used going up to 211; flags are only ever set to true
						// here, never cleared.
						if((bool)b_value_list[1] == true)  {
							inf_search_ent.draw.point = true;
						}
						if((bool)b_value_list[2] == true)  {
							inf_search_ent.draw.line = true;
						}
						if((bool)b_value_list[6] == true)  {
							inf_search_ent.draw.circle = true;
						}
						if((bool)b_value_list[5] == true)  {
							inf_search_ent.draw.arc = true;
						}
						if((bool)b_value_list[88] == true) {
							inf_search_ent.draw.ellipse = true;
						}
						if((bool)b_value_list[89] == true) {
							inf_search_ent.draw.elparc = true;
						}
						if((bool)b_value_list[16] == true) {
							inf_search_ent.draw.spline = true;
						}
						if((bool)b_value_list[90] == true) {
							inf_search_ent.draw.mark = true;
						}
						if((bool)b_value_list[12] == true) {
							inf_search_ent.draw.other_draw = true;
						}
						if((bool)b_value_list[25] == true) {
							inf_search_ent.draft.length_dim = true;
						}
						if((bool)b_value_list[26] == true) {
							inf_search_ent.draft.angle_dim = true;
						}
						if((bool)b_value_list[27] == true) {
							inf_search_ent.draft.radial_dim = true;
						}
						if((bool)b_value_list[29] == true) {
							inf_search_ent.draft.chamfer_dim = true;
						}
						if((bool)b_value_list[15] == true) {
							inf_search_ent.draft.apl_dim = true;
						}
						if((bool)b_value_list[24] == true) {
							inf_search_ent.draft.arclength_dim = true;
						}
						if((bool)b_value_list[22] == true) {
							inf_search_ent.draft.note = true;
						}
						if((bool)b_value_list[34] == true) {
							inf_search_ent.draft.balloon = true;
						}
						if((bool)b_value_list[44] == true) {
							inf_search_ent.draft.arrow = true;
						}
						if((bool)b_value_list[21] == true) {
							inf_search_ent.draft.text = true;
						}
						if((bool)b_value_list[14] == true) {
							inf_search_ent.draft.symbol = true;
						}
						if((bool)b_value_list[92] == true) {
							inf_search_ent.draft.hatch = true;
						}
						if((bool)b_value_list[94] == true) {
							inf_search_ent.draft.hatch_ex = true;
						}
						if((bool)b_value_list[28] == true) {
							inf_search_ent.draft.fmark = true;
						}
						if((bool)b_value_list[46] == true) {
							inf_search_ent.draft.smark = true;
						}
						if((bool)b_value_list[45] == true) {
							inf_search_ent.draft.geotol = true;
						}
						if((bool)b_value_list[43] == true) {
							inf_search_ent.draft.weld = true;
						}
						if((bool)b_value_list[37] == true) {
							inf_search_ent.draft.delta = true;
						}
						if((bool)b_value_list[211] == true) {
							inf_search_ent.draft.markup = true;
						}
						if((bool)b_value_list[42] == true) {
							inf_search_ent.draft.other_dim = true;
						}
						if((bool)b_value_list[67] == true) {
							inf_search_ent.solid.rot = true;
						}
						if((bool)b_value_list[68] == true) {
							inf_search_ent.solid.cone = true;
						}
						if((bool)b_value_list[63] == true) {
							inf_search_ent.solid.pcon = true;
						}
						if((bool)b_value_list[64] == true) {
							inf_search_ent.solid.prsm = true;
						}
						if((bool)b_value_list[70] == true) {
							inf_search_ent.solid.pcyl = true;
						}
						if((bool)b_value_list[71] == true) {
							inf_search_ent.solid.cyl = true;
						}
						if((bool)b_value_list[72] == true) {
							inf_search_ent.solid.sphere = true;
						}
						if((bool)b_value_list[73] == true) {
							inf_search_ent.solid.cap = true;
						}
						if((bool)b_value_list[74] == true) {
							inf_search_ent.solid.torus = true;
						}
						if((bool)b_value_list[75] == true) {
							inf_search_ent.solid.box = true;
						}
						if((bool)b_value_list[76] == true) {
							inf_search_ent.solid.prjt = true;
						}
						if((bool)b_value_list[65] == true) {
							inf_search_ent.solid.lprj = true;
						}
						if((bool)b_value_list[66] == true) {
							inf_search_ent.solid.eprj = true;
						}
						if((bool)b_value_list[85] == true) {
							inf_search_ent.solid.solid = true;
						}
						if((bool)b_value_list[87] == true) {
							inf_search_ent.solid.fcsolid = true;
						}
						if((bool)b_value_list[98] == true) {
							inf_search_ent.solid.old_dim = true;
						}
						break;
					case "sx_inf_search_line_style":
						// Each search list takes the collected booleans and then clears the list
						// so the next element starts empty.
						inf_search_line_style.status = getBoolList();
						b_value_list = null;
						break;
					case "sx_inf_search_line_width":
						inf_search_line_width.status = getBoolList();
						b_value_list = null;
						break;
					case "sx_inf_search_color":
						inf_search_color.status = getBoolList();
						b_value_list = null;
						break;
					case "sx_inf_pd":
						inf_pd.plane_vs = getVS();
						// The stored corners are narrowed: pmin moves in by 1 and pmax by 2 on
						// each axis, e.g. pmin.x 0 and pmax.x 100 become 1 and 98.
						inf_pd.pmin.x++;
						inf_pd.pmin.y++;
						inf_pd.pmax.x-=2;
						inf_pd.pmax.y-=2;
						break;
					case "sx_inf_geom_draft_leadline":
						// Each lead line is added to geom_leadline_list, which the draft elements
						// below read when they close.
						geom_leadline.pntlist = getPosList();
						if (geom_leadline_list == null) geom_leadline_list = new SxObjArray();
						geom_leadline_list.addElement(geom_leadline);
						break;
					case "sx_inf_geom_draft_weld":
						geom_weld.atr_weld = draft_atr_weld;

						// The collected lead lines are copied into a typed array; with none
						// collected the result is null.
						SxGeomLeadLine[] lead_line = null;
						if(geom_leadline_list != null) {
							lead_line = new SxGeomLeadLine[geom_leadline_list.Length];
							for(i = 0; i < geom_leadline_list.Length; i++) {
								lead_line[i] = (SxGeomLeadLine)geom_leadline_list[i];
							}
						}
						geom_weld.lead_line = lead_line;

						// geom_draft points to the last finished draft geometry, which is also
						// appended to geom_list.
						geom_draft = geom_weld;
						if(geom_list == null) geom_list = new SxObjArray();
						geom_list.addElement(geom_draft);
						break;
					case "sx_inf_geom_draft_geotol":
						SxGeomLeadLine[] geotol_lead_line = null;
						if(geom_leadline_list != null) {
							geotol_lead_line = new SxGeomLeadLine[geom_leadline_list.Length];
							for(i = 0; i < geom_leadline_list.Length; i++) {
								geotol_lead_line[i] = (SxGeomLeadLine)geom_leadline_list[i];
							}
						}
						geom_tol.lead_line = geotol_lead_line;

						geom_tol.atr_geotol = draft_atr_geotol;
						SxGeomTol.TolFrame[] frame = null;
						if(geom_tol_frame_list != null) {
							frame = new SxGeomTol.TolFrame[geom_tol_frame_list.Length];
							for(i = 0; i < geom_tol_frame_list.Length; i++) {
								frame[i] = (SxGeomTol.TolFrame)geom_tol_frame_list[i];
							}
						}
						geom_tol.frame = frame;
						geom_draft = geom_tol;
						if(geom_list == null) geom_list = new SxObjArray();
						geom_list.addElement(geom_draft);
						break;
					case "sx_inf_geom_draft_detamu":
						geom_detamu.atr_word = draft_atr_text;
						if (geom_leadline_list != null) {
							// Only the first collected lead line is used for this element.
							geom_detamu.lead_line = (SxGeomLeadLine)geom_leadline_list[0];
						}
						geom_draft = geom_detamu;
						if(geom_list == null) geom_list = new SxObjArray();
						geom_list.addElement(geom_draft);
						break;
					case "sx_inf_geom_draft_text":
						geom_text.atr_word = draft_atr_text;
						geom_draft = geom_text;
						if(geom_list == null) geom_list = new SxObjArray();
						geom_list.addElement(geom_draft);
						break;
					case "sx_inf_geom_draft_note":
						SxGeomLeadLine[] label_lead_line = null;
						if(geom_leadline_list != null) {
							label_lead_line = new SxGeomLeadLine[geom_leadline_list.Length];
							for(i = 0; i < geom_leadline_list.Length; i++) {
								label_lead_line[i] = (SxGeomLeadLine)geom_leadline_list[i];
							}
						}
						geom_label.lead_line = label_lead_line;

						geom_label.atr_word = draft_atr_text;
						geom_draft = geom_label;
						if(geom_list == null) geom_list = new SxObjArray();
						geom_list.addElement(geom_draft);
						break;
					case "sx_inf_geom_draft_balloon":
						SxGeomLeadLine[] bal_lead_line = null;
						if(geom_leadline_list != null) {
							bal_lead_line = new SxGeomLeadLine[geom_leadline_list.Length];
							for(i = 0; i < geom_leadline_list.Length; i++) {
								bal_lead_line[i] = (SxGeomLeadLine)geom_leadline_list[i];
							}
						}
						geom_balloon.lead_line = bal_lead_line;

						geom_balloon.atr_word = draft_atr_text;

						// n_ball counts follow-up balloons: a balloon that declares n_addball
						// above zero gets its array and sets n_ball to 1, and the next n_addball
						// balloon elements become its extra entries. With n_addball 2, entries go
						// to addball[0] and addball[1], and n_ball then passes 2 and returns to 0.
						if(n_ball == 0) {
							if(geom_balloon.n_addball > 0) {
								geom_balloon.addball = new SxGeomBalloon.AddBalloon[geom_balloon.n_addball];
								n_ball = 1;
							}
							geom_draft = geom_balloon;
							if(geom_list == null) geom_list = new SxObjArray();
							geom_list.addElement(geom_draft);
						}
						else {
							// geom_draft still points to the main balloon only if no other draft
							// element closed since it was added.
							SxGeomBalloon tmp_geom = (SxGeomBalloon)geom_draft;
							SxGeomBalloon.AddBalloon addball = new SxGeomBalloon.AddBalloon();
							addball.pnt       = new SxPos(geom_balloon.pnt);
							addball.num_use   = geom_balloon.num_use;
							addball.tbl       = geom_balloon.tbl;
							addball.txt1      = geom_balloon.txt1;
							addball.txt2      = geom_balloon.txt2;

							if(tmp_geom.addball != null) {
								tmp_geom.addball[n_ball - 1] = addball;
							}
							// Follow-up balloons are stored only inside the main balloon and are
							// not added to geom_list.
							n_ball++;
							if(n_ball > tmp_geom.n_addball) n_ball = 0;
						}
						break;
					case "sx_inf_geom_draft_smark":
						SxGeomLeadLine[] smark_lead_line = null;
						if(geom_leadline_list != null) {
							smark_lead_line = new SxGeomLeadLine[geom_leadline_list.Length];
							for(i = 0; i < geom_leadline_list.Length; i++) {
								smark_lead_line[i] = (SxGeomLeadLine)geom_leadline_list[i];
							}
						}
						geom_smark.lead_line = smark_lead_line;

						geom_smark.atr_word = draft_atr_text;
						geom_draft = geom_smark;
						if(geom_list == null) geom_list = new SxObjArray();
						geom_list.addElement(geom_draft);
						break;
					case "sx_inf_geom_draft_delta":
						geom_delta.atr_word = draft_atr_text;
						geom_draft = geom_delta;
						if(geom_list == null) geom_list = new SxObjArray();
						geom_list.addElement(geom_draft);
						break;
					case "sx_inf_geom_draft_arrowview":
						geom_arrowview.atr_word = draft_atr_text;
						geom_draft = geom_arrowview;
						if(geom_list == null) geom_list = new SxObjArray();
						geom_list.addElement(geom_draft);
						break;
					case "sx_inf_geom_draft_cutline":
						geom_cutline.atr_word = draft_atr_text;
						geom_draft = geom_cutline;
						if(geom_list == null) geom_list = new SxObjArray();
						geom_list.addElement(geom_draft);
						break;
					case "sx_inf_select_hitinf":
						// Takes at most two segments and two edges and one face from the collected
						// lists; as gives null for items of another type.
						inf_select.hit_pos = pos;
						if(entlist != null) {
							if(entlist[0] is SxEntSeg) {
								inf_select.hit_seg1 = entlist[0] as SxEntSeg;
							}
							if(entlist.Length>1&&entlist[1] is SxEntSeg) {
								inf_select.hit_seg2 = entlist[1] as SxEntSeg;
							}
						}
						if (edge_list != null) {
							inf_select.hit_edge1 = edge_list[0] as SxEdge;
							if(edge_list.Length>1) {
								inf_select.hit_edge2 = edge_list[1] as SxEdge;
							}
						}
						if (face_list != null) {
							inf_select.hit_face1 = face_list[0] as SxFace;
						}
						// Because these fields are cleared here, the sx_inf_select end tag sees
						// only the ent, edge, face and pos set after this element closed.
						ent = null;
						entlist = null;
						face = null;
						face_list = null;
						edge = null;
						edge_list = null;
						pos = null;
						pos_list = null;
						break;
					case "sx_inf_select":
						inf_select.ent = ent;
						inf_select.edge = edge;
						inf_select.face = face;
						inf_select.pos = pos;
						break;
					case "sx_inf_hole":
						// After the hole is stored, its parameter and face lists are cleared so
						// the next hole starts empty.
						inf_hole.param_list = getInfHoleParamList();
						inf_hole.face_list = getFaceList();
						if (inf_hole_list == null) inf_hole_list = new SxObjArray();
						inf_hole_list.addElement(inf_hole);
						inf_hole_param_list = null;
						face_list = null;
						break;
					case "sx_inf_machined_surface":
						inf_face.param_list = getInfMachinedSurfaceParamList();
						inf_face.face = getFace();
						if (inf_face_list == null) inf_face_list = new SxObjArray();
						inf_face_list.addElement(inf_face);
						inf_face_param_list = null;
						face = null;
						break;
					case "sx_inf_parttree":
						// 子のリストは,全部できたらここで作る
						if (work_parttree.child_array != null) {
							work_parttree.child_list = new SxInfPartTree[work_parttree.child_array.Length];
							for (i = 0; i < work_parttree.child_list.Length; i++) {
								work_parttree.child_list[i] = work_parttree.child_array[i] as SxInfPartTree;
							}
						}
						// 次は親に戻る
						parent_parttree = work_parttree.parent;
						work_parttree   = parent_parttree;
						break;
					case "sx_inf_collision":
						if (face_list != null) {
							int cnt = 0;
							// Faces are taken in list order, only for face numbers that are
							// nonzero, e.g. faceno1 0 and faceno2 5 give face2 from face_list[0].
							if (inf_collision.faceno1 != 0) {
								inf_collision.face1 = face_list[cnt++] as SxFace;
							}
							if (inf_collision.faceno2 != 0) {
								inf_collision.face2 = face_list[cnt++] as SxFace;
							}
						}
						if (pos_list != null) {
							inf_collision.pos1 = pos_list[0] as SxPos;
							if (pos_list.Length > 1) {
								inf_collision.pos2 = pos_list[1] as SxPos;
							}
						}
						if (inf_collisionlist == null) inf_collisionlist = new SxObjArray();
						inf_collisionlist.addElement(inf_collision);
						face_list = null;
						pos_list = null;
						break;
					case "sx_inf_collision2" : 
						if (inf_collisionlist != null) {
							// Copies every collision stored so far, plus the parts in entlist,
							// into typed arrays; with nothing collected each stays null.
							int cnt = inf_collisionlist.Length;
							inf_collision2.collisionlist = new SxInfCollision[cnt];
							for (int i2 = 0; i2 < cnt; i2++) {
								inf_collision2.collisionlist[i2] = inf_collisionlist[i2] as SxInfCollision;
							}
						}
						else {
							inf_collision2.collisionlist = null;
						}
						if (entlist != null) {
							int cnt = entlist.Length;
							inf_collision2.errpartlist = new SxEntPart[cnt];
							for (int i2 = 0; i2 < cnt; i2++) {
								inf_collision2.errpartlist[i2] = entlist[i2] as SxEntPart;
							}
						}
						else {
							inf_collision2.errpartlist = null;
						}
						break;
					}
					if(debug == true) {
						Console.WriteLine("</" + reader.Name + ">");
					}
					break;
				case XmlNodeType.Text:
					// Each line of the text is handled on its own under the current nodeName.
					string[] token = reader.Value.Split(separator);
					foreach(string str in token) {
						switch(nodeName) {
						case "sx_err":
							// Empty lines are skipped, so the last non-empty line of the error
							// text is kept.
							if (str != "") {
								err_string = str;
							}
							break;
						case "sx_str":
							// Lines are joined back with '\n', so text "a\nb" splits into "a" and
							// "b" and is rebuilt as "a\nb".
							if(sx_string != null) {
								sx_string = sx_string + "\n" + str;
							}
							else {
								sx_string = str;
							}
							break;
						case "sx_mpinf_var":
							// mpi_var_cnt is checked against the array length, so values beyond it
							// are dropped.
							if (mpi_var_cnt < machine_part_inf.var_names.Length) {
								machine_part_inf.var_names[mpi_var_cnt] = str;
								mpi_var_cnt++;
							}
							break;
						case "sx_mpinf_var_equ":
							if (mpi_var_cnt < machine_part_inf.var_equs.Length) {
								machine_part_inf.var_equs[mpi_var_cnt] = str;
								mpi_var_cnt++;
							}
							break;
						case "sx_mpinf_var_table":
							// The row is mpi_cnt - 1, so mpi_cnt counts rows from 1, and the
							// column advances with each value.
							if (mpi_var_cnt < machine_part_inf.var_values.GetLength(1) && mpi_cnt <= machine_part_inf.var_values.GetLength(0)) {
								machine_part_inf.var_values[mpi_cnt-1, mpi_var_cnt] = str;
								mpi_var_cnt++;
							}
							break;
						case "sx_bool":
							// Empty tokens are skipped; any nonzero integer is true, e.g. "2"
							// gives true and "0" false, and a non-integer throws FormatException.
							if(str != "") {
								if(int.Parse(str) != 0) b_value = true;
								else                  b_value = false;
								if(b_value_list == null) b_value_list = new SxObjArray();
								b_value_list.addElement(b_value);
							}
							break;
						case "sx_int":
							if(str != "") {
								// i_value also keeps the last integer, which the sx_str handler
								// uses as its string count.
								i_value = int.Parse(str);
								if(i_value_list == null) i_value_list = new SxObjArray();
								i_value_list.addElement(i_value);
							}
							break;
						case "sx_double":
							if(str != "") {
								// The text is parsed with the invariant culture, so the decimal
								// separator does not depend on the machine's settings.
								d_value = Double.Parse(str, CultureInfo.InvariantCulture);
								if(d_value_list == null) d_value_list = new SxObjArray();
								d_value_list.addElement(d_value);
							}
							break;
						}
					}
					if(debug == true) {
						Console.WriteLine(reader.Value);
					}
					break;
				}
			}
		}
		/// <summary>
		/// Copies each attribute of the current element into a new SxXmlAttrArray keyed by name,
		/// leaving the reader on the last attribute; an element without attributes gives an empty
		/// array and the reader stays on it.
		/// </summary>
		internal
		SxXmlAttrArray getAttributes(XmlTextReader xml_reader)
		{
			SxXmlAttrArray ret = new SxXmlAttrArray();

			// Returns false once no attribute is left, and in well-formed XML each name occurs
			// once, so no key is overwritten.
			while (xml_reader.MoveToNextAttribute())

			{

				ret[xml_reader.Name]=xml_reader.Value;

			}

			return ret;

		}
	}
}
