/*
 * Returns the values held in SxCom's fields, with one getter per field. A null field gives null
 * back. Single values and arrays of most kinds come back as new instances built from the stored
 * objects through their constructors. Every list getter allocates a fresh array, so the stored
 * array itself is never handed out. Geometry, mass, distance, draft attribute, search, selection
 * and matrix values come back as the stored references. So do the elements of the 3D parameter,
 * mass, entity, geometry, file model and matrix lists. No getter writes a field, so the getters
 * can be called in any order.
 */
namespace sxnet {
	internal partial class SxCom {
		/// <summary>
		/// Builds a new array of the same length and fills each slot with a new SxInfAsmPlane made
		/// from the stored element. An empty stored array gives an empty result. A stored element
		/// that is not an SxInfAsmPlane throws InvalidCastException at the cast.
		/// </summary>
		public SxInfAsmPlane[] getInfAsmPlaneList() {
			if (inf_asmplanelist == null) return null;
			SxInfAsmPlane[] inf_asmplanelist2 =
				new SxInfAsmPlane[inf_asmplanelist.Length];

			for (int i = 0; i < inf_asmplanelist.Length; ++i) {
				inf_asmplanelist2[i] =
					new SxInfAsmPlane((SxInfAsmPlane)inf_asmplanelist[i]);
			}

			return inf_asmplanelist2;
		}

		/// <summary>
		/// A null field yields null rather than an empty object, so callers must check the result
		/// before using it.
		/// </summary>
		public SxInfCollision getInfCollision() {
			if (inf_collision == null) {
				return null;
			} else {
				return new SxInfCollision(inf_collision);
			}
		}

		public SxInfCollision[] getInfCollisionList() {
			if (inf_collisionlist == null) return null;
			SxInfCollision[] result =
				new SxInfCollision[inf_collisionlist.Length];

			// Without braces the single assignment is the whole loop body, so every index from 0
			// to Length-1 receives a new SxInfCollision.
			for (int i = 0; i < inf_collisionlist.Length; ++i)
				result[i] =
					new SxInfCollision(
						(SxInfCollision)inf_collisionlist[i]);

			return result;
		}

		public SxInfCollision2 getInfCollision2() {
			if (inf_collision2 == null) {
				return null;
			} else {
				return new SxInfCollision2(inf_collision2);
			}
		}

		/// <summary>
		/// For a stored list of three SxWF elements, the result is a new three-slot array holding
		/// three new SxWF objects. Replacing a slot in the result leaves wf_list unchanged.
		/// </summary>
		public SxWF[] getWFList() {
			if (wf_list == null) return null;
			SxWF[] wf_list2 =
				new SxWF[wf_list.Length];

			for (int i = 0; i < wf_list.Length; ++i) {
				wf_list2[i] =
					new SxWF(
						(SxWF)wf_list[i]);
			}

			return wf_list2;
		}

		public SxInfWF getInfWF() {
			if (inf_wf == null) {
				return null;
			} else {
				return new SxInfWF(inf_wf);
			}
		}

		/// <summary>
		/// Returns a new SxAsmPlane built from the stored one, or null when asmplane is null.
		/// </summary>
		public SxAsmPlane getAsmPlane() {
			if (asmplane == null) {
				return null;
			} else {
				return new SxAsmPlane(asmplane);
			}
		}

		public SxAsmPlane[] getAsmPlaneList() {
			if (asmplane_list == null) return null;
			SxAsmPlane[] asmplane_list2 =
				new SxAsmPlane[asmplane_list.Length];

			for (int i = 0; i < asmplane_list.Length; ++i) {
				asmplane_list2[i] =
					new SxAsmPlane(
						(SxAsmPlane)asmplane_list[i]);
			}

			return asmplane_list2;
		}

		public SxInfMaterial getInfMaterial() {
			if (mat == null) {
				return null;
			} else {
				return new SxInfMaterial(mat);
			}
		}

		/// <summary>
		/// With mat_list holding two materials, the result holds two new SxInfMaterial objects in
		/// the same order. An element of any other type throws InvalidCastException.
		/// </summary>
		public SxInfMaterial[] getInfMaterialList() {
			if (mat_list == null) return null;
			SxInfMaterial[] result =
				new SxInfMaterial[mat_list.Length];
			for (int i = 0; i < mat_list.Length; i++) {
				result[i] =
					new SxInfMaterial(
						(SxInfMaterial)mat_list[i]);
			}

			return result;
		}

		public SxInfLayer getInfLayer() {
			if (inf_layer == null) {
				return null;
			} else {
				return new SxInfLayer(inf_layer);
			}
		}

		public SxInfLayer[] getInfLayerList() {
			if (inf_layer_list == null) return null;
			SxInfLayer[] result =
				new SxInfLayer[inf_layer_list.Length];
			for (int i = 0; i < inf_layer_list.Length; ++i) {
				result[i] =
					new SxInfLayer(
						(SxInfLayer)inf_layer_list[i]);
			}
			return result;
		}

		/// <summary>
		/// Follows the same rebuild pattern as the other list getters. The loop bound is the stored
		/// length, which equals the length of the new array.
		/// </summary>
		public SxInfPrint[] getInfPrintList() {
			if (inf_print_list == null) return null;
			SxInfPrint[] result =
				new SxInfPrint[inf_print_list.Length];

			for (int i = 0; i < inf_print_list.Length; i++) {
				result[i] =
					new SxInfPrint(
						(SxInfPrint)inf_print_list[i]);
			}

			return result;
		}

		public SxInfPlot[] getInfPlotList() {
			if (inf_plot_list == null) return null;
			SxInfPlot[] inf_plot_list2 =
				new SxInfPlot[inf_plot_list.Length];

			for (int i = 0; i < inf_plot_list.Length; ++i) {
				inf_plot_list2[i] =
					new SxInfPlot(
						(SxInfPlot)inf_plot_list[i]);
			}
			return inf_plot_list2;
		}

		public SxInfPlot getInfDefPlot() {
			if (inf_defplot == null) return null;

			// This returns a copy, so changes the caller makes do not alter the stored default plot.
			return new SxInfPlot(inf_defplot);
		}

		/// <summary>
		/// The part, rigid-part, group and reference getters below follow one rule: null for a null
		/// field, otherwise a new instance built from the stored value.
		/// </summary>
		public SxInfPart getInfPart() {
			if (inf_part == null) {
				return null;
			} else {
				return new SxInfPart(inf_part);
			}
		}

		public SxInfPart[] getInfPartList() {
			if (inf_part_list == null) return null;
			SxInfPart[] inf_part_list2 =
				new SxInfPart[inf_part_list.Length];

			for (int i = 0; i < inf_part_list.Length; ++i) {
				inf_part_list2[i] =
					new SxInfPart(
						(SxInfPart)inf_part_list[i]);
			}

			return inf_part_list2;
		}

		public SxInfRPart getInfRPart() {
			if (inf_rpart == null) {
				return null;
			} else {
				return new SxInfRPart(inf_rpart);
			}
		}

		public SxInfRPart[]
		getInfRPartList() {
			if (inf_rpart_list == null) return null;
			SxInfRPart[] inf_rpart_list2 =
				new SxInfRPart[inf_rpart_list.Length];

			for (int i = 0; i < inf_rpart_list.Length; ++i) {
				inf_rpart_list2[i] =
					new SxInfRPart(
						(SxInfRPart)inf_rpart_list[i]);
			}

			return inf_rpart_list2;
		}

		public SxInfGrp getInfGrp() {
			if (inf_grp == null) {
				return null;
			} else {
				return new SxInfGrp(inf_grp);
			}
		}

		public SxInfGrp[] getInfGrpList() {
			if (inf_grp_list == null) return null;
			SxInfGrp[] inf_grp_list2 =
				new SxInfGrp[inf_grp_list.Length];

			for (int i = 0; i < inf_grp_list.Length; ++i) {
				inf_grp_list2[i] =
					new SxInfGrp(
						(SxInfGrp)inf_grp_list[i]);
			}

			return inf_grp_list2;
		}

		public SxInfRefer getInfRefer() {
			if (inf_ref == null) {
				return null;
			} else {
				return new SxInfRefer(inf_ref);
			}
		}

		public SxInfRefer[]
		getInfReferList() {
			if (inf_ref_list == null) return null;

			SxInfRefer[] inf_ref_list2 =
				new SxInfRefer[inf_ref_list.Length];

			for (int i = 0; i < inf_ref_list.Length; ++i) {
				inf_ref_list2[i] =
					new SxInfRefer(
						(SxInfRefer)inf_ref_list[i]);
			}

			return inf_ref_list2;
		}

		/// <summary>
		/// The three geometry getters return the stored SxGeom references themselves. Changes made
		/// through the result reach the field's object, unlike the constructor-based getters above.
		/// </summary>
		public SxGeom getGeomFace() {
			return geom_face;
		}

		public SxGeom getGeomEdge() {
			return geom_edge;
		}

		public SxGeom getGeomDraft() {
			return geom_draft;
		}

		/// <summary>
		/// Only the array is new here: each slot holds the stored element after the cast. The
		/// result therefore shares its SxInf3DParam objects with the stored list, and a wrongly
		/// typed element throws InvalidCastException.
		/// </summary>
		public SxInf3DParam[] getInf3DParamList() {
			if (inf_3dparam_list == null) return null;
			SxInf3DParam[] result =
				new SxInf3DParam[inf_3dparam_list.Length];
			for (int i = 0; i < inf_3dparam_list.Length; i++) {
				result[i] = (SxInf3DParam)inf_3dparam_list[i];
			}

			return result;
		}

		/// <summary>
		/// Returns the stored reference rather than a new object. A null field passes straight
		/// through without a separate check.
		/// </summary>
		public SxInfMass getInfMass() {
			return inf_mass;
		}

		/// <summary>
		/// Uses as instead of a cast, so an element that is not an SxInfMass becomes null in its
		/// slot instead of throwing. The other elements are shared with the stored list.
		/// </summary>
		public SxInfMass[] getInfMassList() {
			if (inf_mass_list == null) return null;
			SxInfMass[] result =
				new SxInfMass[inf_mass_list.Length];
			for (int i = 0; i < inf_mass_list.Length; i++) {
				result[i] =
					inf_mass_list[i] as SxInfMass;
			}

			return result;
		}

		public SxInfDist getInfDist() {
			return inf_dist;
		}

		public SxDraftAtr getDraftAtr() {
			return draft_atr;
		}

		/// <summary>
		/// The search getters and getInfSelect hand back the stored objects unchanged, so a caller
		/// holding one sees later changes made to it.
		/// </summary>
		public SxInfSearchEntType getInfSearchEntType() {
			return inf_search_ent;
		}

		public SxInfSearchColor getInfSearchColor() {
			return inf_search_color;
		}

		public SxInfSearchLineStyle
		getInfSearchLineStyle() {
			return inf_search_line_style;
		}

		public SxInfSearchLineWidth
		getInfSearchLineWidth() {
			return inf_search_line_width;
		}

		public SxInfSelect getInfSelect() {
			return inf_select;
		}

		public SxInfHole[] getInfHoleList() {
			if (inf_hole_list == null) return null;
			SxInfHole[] inf_hole_list2 =
				new SxInfHole[inf_hole_list.Length];

			// The loop bound is the new array's length, which equals the stored array's length, so
			// each stored element is visited exactly once.
			for (int i = 0; i < inf_hole_list2.Length; ++i) {
				inf_hole_list2[i] =
					new SxInfHole(
						(SxInfHole)inf_hole_list[i]);
			}

			return inf_hole_list2;
		}

		/// <summary>
		/// Being internal, this getter is reachable only from code in the same assembly. Each hole
		/// parameter is rebuilt through the SxInfHole.Param constructor, as the public list getters
		/// do.
		/// </summary>
		internal SxInfHole.Param[] getInfHoleParamList() {
			if (inf_hole_param_list == null) return null;

			SxInfHole.Param[] inf_hole_param_list2 =
				new SxInfHole.Param[inf_hole_param_list.Length];

			for (int i = 0; i < inf_hole_param_list2.Length; ++i) {
				inf_hole_param_list2[i] =
					new SxInfHole.Param(
						(SxInfHole.Param)
							inf_hole_param_list[i]);
			}

			return inf_hole_param_list2;
		}

		/// <summary>
		/// Reads inf_face_list and rebuilds each of its elements as a new SxInfMachinedSurface.
		/// </summary>
		public SxInfMachinedSurface[]
		getInfMachinedSurfaceList() {
			if (inf_face_list == null) return null;
			SxInfMachinedSurface[] inf_face_list2 =
				new SxInfMachinedSurface[inf_face_list.Length];

			for (int i = 0; i < inf_face_list2.Length; ++i) {
				inf_face_list2[i] =
					new SxInfMachinedSurface(
						(SxInfMachinedSurface)inf_face_list[i]);
			}

			return inf_face_list2;
		}

		internal SxInfMachinedSurface.Param[]
		getInfMachinedSurfaceParamList() {
			if (inf_face_param_list == null) return null;

			SxInfMachinedSurface.Param[] inf_face_param_list2 =
				new SxInfMachinedSurface.Param[
					inf_face_param_list.Length];

			for (int i = 0; i < inf_face_param_list2.Length; ++i) {
				inf_face_param_list2[i] =
					new SxInfMachinedSurface.Param(
						(SxInfMachinedSurface.Param)
							inf_face_param_list[i]);
			}

			return inf_face_param_list2;
		}

		/// <summary>
		/// Elements pass through as, so an element that is not an SxInfEnt leaves a null slot. The
		/// rest are the stored objects themselves.
		/// </summary>
		public SxInfEnt[] getInfEntList() {
			if (entinf_list == null) return null;

			SxInfEnt[] retlist =
				new SxInfEnt[entinf_list.Length];
			for (int i = 0; i < entinf_list.Length; ++i) {
				retlist[i] = entinf_list[i] as SxInfEnt;
			}

			return retlist;
		}

		/// <summary>
		/// A stored list holding geometry A followed by an object of another type yields a two-slot
		/// array containing A and then null.
		/// </summary>
		public SxGeom[] getGeomList() {
			if (geom_list == null) return null;
			SxGeom[] retlist =
				new SxGeom[geom_list.Length];
			for (int i = 0; i < geom_list.Length; ++i) {
				retlist[i] = geom_list[i] as SxGeom;
			}
			return retlist;
		}

		public SxInfPartTree getInfPartTree() {
			if (inf_parttree == null) return null;

			return new SxInfPartTree(inf_parttree);
		}

		/// <summary>
		/// Builds a new Inf2 from the stored one. getInfFileModel2List below returns the stored
		/// Inf2 elements themselves through as instead.
		/// </summary>
		public SxInfFileModel.Inf2 getInfFileModel2() {
			if (inf_file2 == null) return null;

			return new SxInfFileModel.Inf2(inf_file2);
		}

		public SxInfFileModel.Inf2[] getInfFileModel2List() {
			if (inf_file2_list == null) {
				return null;
			}

			SxInfFileModel.Inf2[] result =
				new SxInfFileModel.Inf2[inf_file2_list.Length];

			for (int i = 0; i < result.Length; i++) {
				result[i] =
					inf_file2_list[i] as
					SxInfFileModel.Inf2;
			}

			return result;
		}

		/// <summary>
		/// Returns the stored matrix itself. getMatrix3List likewise shares its elements and nulls
		/// any that are not SxMatrix3.
		/// </summary>
		public SxMatrix3 getMatrix3() {
			return matrix3;
		}

		public SxMatrix3[] getMatrix3List() {
			if (matrix3_list == null) {
				return null;
			}

			SxMatrix3[] result =
				new SxMatrix3[matrix3_list.Length];

			for (int i = 0; i < result.Length; ++i) {
				result[i] = matrix3_list[i] as SxMatrix3;
			}

			return result;
		}

		public SxInfPurchased getInfPurchased() {
			if (inf_purchased == null) return null;

			return new SxInfPurchased(inf_purchased);
		}

		public SxInfPurchased[] getInfPurchasedList() {
			if (inf_purchasedlist == null) {
				return null;
			}

			SxInfPurchased[] result =
				new SxInfPurchased[inf_purchasedlist.Length];

			// Each element is cast and then rebuilt, so an element of another type throws
			// InvalidCastException before any later slot is filled.
			for (int i = 0; i < inf_purchasedlist.Length; i++) {
				result[i] =
					new SxInfPurchased(
						(SxInfPurchased)inf_purchasedlist[i]);
			}

			return result;
		}
	}
}
