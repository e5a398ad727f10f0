/*
 * Builds text macro command buffers for scaling, translate-copy and rotate-copy of one entity or
 * an array of entities, and hands each buffer to the shared SxCom from SxSys.getSxCom to run.
 * Every public method first throws error 33 when SxSys.isViewer() returns 1 and SxSys.check_viewer
 * is set, and the shorter overloads repeat that check before delegating. Single-entity copies
 * afterwards read an SxCom result list chosen by this entity's runtime type and return its first
 * element, while scaling and the array forms return nothing. The viewport-aware copy2D overloads
 * take one of three paths: a plain vector copy, copy2DView inside one model, or copy2DWindow
 * across windows.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Globalization;

namespace sxnet
{
	public abstract partial class SxEnt
	{
		/**** 図形の拡大縮小変換(2次元) ****/
		public void scale2D(SxPos pnt, double scale, bool dim_val, bool text_size)
		{
			// Scales this entity about pnt by scale. exbuf[0] carries the command and its switches
			// and exbuf[1] the selection, followed by @GO, the base point, the factor and the
			// terminator in fixed slots; slots 6 to 9 keep what SxSys.clear_str left. Any
			// exception is logged with SxException.writeLog and thrown again.
			try
			{
				if (SxSys.isViewer() == 1 && SxSys.check_viewer)
				{
					throw SxException.createException(33);
				}

				string[] exbuf = new string[10];
				SxCom sxcom = SxSys.getSxCom();
				SxEnt sx_ent = null;

				SxSys.clear_str(exbuf);

				exbuf[0] = ";TRANS3;SCL";
				// 3D entities get the FEATURE and HSCH switches turned off; 2D entities send
				// neither switch.
				if (is3d)
				{
					exbuf[0] += ";@IOFF FEATURE";
					exbuf[0] += ";@IOFF HSCH";
				}
				// dim_val drives the SCH switch and text_size the MCH switch, each always written
				// as either @ION or @IOFF.
				if (dim_val)
				{
					exbuf[0] += ";@ION SCH";
				}
				else
				{
					exbuf[0] += ";@IOFF SCH";
				}
				if (text_size)
				{
					exbuf[0] += ";@ION MCH";
				}
				else
				{
					exbuf[0] += ";@IOFF MCH";
				}

				// A group is selected with @GRPID and any other entity with @WINID, both by
				// this.id.
				if (this is SxEntGrp)
				{
					exbuf[1] = String.Format(CultureInfo.InvariantCulture, "@GRPID ID {0} IDEND", id);
				}
				else
				{
					exbuf[1] = String.Format(CultureInfo.InvariantCulture, "@WINID ID {0} IDEND", id);
				}
				exbuf[2] = "@GO";
				// Coordinates use eight decimals under the invariant culture, so the separator is
				// a period in any locale; pnt (1.5, 2, 0) gives "X 1.50000000 Y 2.00000000 Z
				// 0.00000000".
				exbuf[3] = String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8} ,", pnt.x, pnt.y, pnt.z);
				exbuf[4] = String.Format(CultureInfo.InvariantCulture, ".SCL {0:F8} :", scale);
				exbuf[5] = ";@JVEND";

				sxcom.exec(exbuf, true);

				// After scaling, a segment that is not of type FC takes over the id of the first
				// entry in SxCom's segment list, so this object carries the id the macro reported;
				// FC segments and other types keep their id.
				if (this is SxEntSeg && type != (int)SxEnt.TYPE.FC)
				{
					SxEntSeg[] list = sxcom.getEntSegList();
					if (list != null)
					{
						sx_ent = list[0];
					}
					if (sx_ent != null)
					{
						this.id = sx_ent.id;
					}
				}
			}
			catch (SxException e)
			{
				SxException.writeLog(e);
				throw e;
			}
			catch (Exception e)
			{
				SxException.writeLog(e);
				throw e;
			}
		}

		/**** 図形群の拡大縮小変換(2次元) ****/
		public static void scale2D(SxEnt[] entlist, SxPos pnt, double scale, bool dim_val, bool text_size)
		{
			// Scales all entities in entlist about one point in a single macro. The 3D switches
			// follow entlist[0] alone, so an empty array throws IndexOutOfRangeException there,
			// which is logged and rethrown like any other exception.
			try
			{
				if (SxSys.isViewer() == 1 && SxSys.check_viewer)
				{
					throw SxException.createException(33);
				}

				string[] exbuf = new string[entlist.Length + 10];
				SxCom sxcom = SxSys.getSxCom();
				int i = 0;

				SxSys.clear_str(exbuf);

				exbuf[0] = ";TRANS3;SCL";
				if (entlist[0].is3d)
				{
					exbuf[0] += ";@IOFF FEATURE";
					exbuf[0] += ";@IOFF HSCH";
				}
				if (dim_val)
				{
					exbuf[0] += ";@ION SCH";
				}
				else
				{
					exbuf[0] += ";@IOFF SCH";
				}
				if (text_size)
				{
					exbuf[0] += ";@ION MCH";
				}
				else
				{
					exbuf[0] += ";@IOFF MCH";
				}

				// Non-group ids are packed: the first sits on the @WINID line and a new line
				// starts whenever j is a multiple of 5. Seven ids a to g give ";@WINID ID a", "b c
				// d e ", "f g " and " IDEND". With one id the loop never runs, but i still
				// advances once, leaving one slot unwritten before " IDEND".
				i = 1;
				SxEnt[] get_list = getNotGrpList(entlist);
				SxEntGrp[] grp_list = getGrpList(entlist);
				if (get_list != null)
				{
					exbuf[i++] = String.Format(CultureInfo.InvariantCulture, ";@WINID ID {0}", get_list[0].id);
					for (int j = 1; j < get_list.Length; j++)
					{
						if (j % 5 == 0)
						{
							i++;
							exbuf[i] = "";
						}
						exbuf[i] += String.Format(CultureInfo.InvariantCulture, "{0} ", get_list[j].id);
					}
					i++;
					exbuf[i++] = " IDEND";
				}
				// Each group gets its own complete @GRPID line after the packed window ids.
				if (grp_list != null)
				{
					for (int j = 0; j < grp_list.Length; j++)
					{
						exbuf[i++] = String.Format(CultureInfo.InvariantCulture, ";@GRPID ID {0} IDEND", grp_list[j].id);
					}
				}
				exbuf[i++] = "@GO";
				exbuf[i++] = String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8} ,", pnt.x, pnt.y, pnt.z);
				// The factor here uses default double formatting instead of the fixed eight
				// decimals of the single-entity scale2D.
				exbuf[i++] = String.Format(CultureInfo.InvariantCulture, ".SCL {0} :", scale);
				exbuf[i++] = ";@JVEND";

				// The array forms pass a third argument of false to exec and read no result list
				// afterwards.
				sxcom.exec(exbuf, true, false);
			}
			catch (SxException e)
			{
				SxException.writeLog(e);
				throw e;
			}
			catch (Exception e)
			{
				SxException.writeLog(e);
				throw e;
			}
		}

		/**** 複写変換(2次元)※平行移動 ****/
		public SxEnt copy2D(SxVec vec, bool attr, bool layer, bool group, bool part)
		{
			// Copies this entity by a 2D displacement. attr, layer and group set the ATR, LAY and
			// GRM switches; for 3D entities part sets CLA while FEATURE and HSCH are turned off.
			// Returns the first entity from the result list matching this entity's kind, or null
			// for a group or when SxCom gives no list.
			try
			{
				if (SxSys.isViewer() == 1 && SxSys.check_viewer)
				{
					throw SxException.createException(33);
				}

				string[] exbuf = new string[6];
				SxCom sxcom = SxSys.getSxCom();
				SxEnt sx_ent = null;

				SxSys.clear_str(exbuf);

				// CON and DEL are always switched off for this copy command.
				exbuf[0] = ";COPY3;MOV;@IOFF CON;@IOFF DEL";
				if (this.is3d)
				{
					exbuf[0] += ";@IOFF FEATURE";
					if (part)
					{
						exbuf[0] += ";@ION CLA";
					}
					else
					{
						exbuf[0] += ";@IOFF CLA";
					}
					exbuf[0] += ";@IOFF HSCH";
				}
				if (attr)
				{
					exbuf[1] = ";@ION ATR";
				}
				else
				{
					exbuf[1] = ";@IOFF ATR";
				}
				if (layer)
				{
					exbuf[1] += ";@ION LAY";
				}
				else
				{
					exbuf[1] += ";@IOFF LAY";
				}
				if (group)
				{
					exbuf[1] += ";@ION GRM";
				}
				else
				{
					exbuf[1] += ";@IOFF GRM";
				}
				if (this is SxEntGrp)
				{
					exbuf[2] = String.Format(CultureInfo.InvariantCulture, "@GRPID ID {0} IDEND", id);
				}
				else
				{
					exbuf[2] = String.Format(CultureInfo.InvariantCulture, "@WINID ID {0} IDEND", id);
				}
				// @GO shares the selection line here, whereas scale2D gives it its own slot.
				exbuf[2] += " @GO";
				// Only vec.x and vec.y are sent, so vec.z is dropped, and .NUM is fixed at 1.
				exbuf[3] = String.Format(CultureInfo.InvariantCulture, ".DX {0:F8} .DY {1:F8} .NUM 1 :", vec.x, vec.y);
				// With group on, .SELECT-NUM /0/ fills slot 4; otherwise that slot stays cleared.
				if (group)
				{
					exbuf[4] = ".SELECT-NUM /0/";
				}
				exbuf[5] = ";@JVEND";

				sxcom.exec(exbuf, true);

				// The result list is chosen by the first matching check: FC segments read
				// getEntFCList, other segments getEntSegList, then SxEntPart, SxEntRPart and
				// SxEntRefer each read their own list. A group, or an entity matching none of
				// these checks, returns null.
				SxEnt[] list = null;
				if (this is SxEntSeg)
				{
					if (type == (int)SxEnt.TYPE.FC)
					{
						list = sxcom.getEntFCList();
					}
					else
					{
						list = sxcom.getEntSegList();
					}
				}
				else if (this is SxEntPart)
				{
					list = sxcom.getEntPartList();
				}
				else if (this is SxEntRPart)
				{
					list = sxcom.getEntRPartList();
				}
				else if (this is SxEntRefer)
				{
					list = sxcom.getEntReferList();
				}
				else if (this is SxEntGrp)
				{
					list = null;
				}
				if (list != null)
				{
					sx_ent = list[0];
				}
				return sx_ent;
			}
			catch (SxException e)
			{
				SxException.writeLog(e);
				throw e;
			}
			catch (Exception e)
			{
				SxException.writeLog(e);
				throw e;
			}
		}

		/**** 複写変換(2次元)※平行移動 ****/
		public SxEnt copy2D(SxVec vec, bool attr, bool layer, bool group)
		{
			// Same as the five-argument copy2D with part set to false.
			if (SxSys.isViewer() == 1 && SxSys.check_viewer)
			{
				throw SxException.createException(33);
			}
			return this.copy2D(vec, attr, layer, group, false);
		}

		/**** 複写変換(2次元)※平行移動 ****/
		public static void copy2D(SxEnt[] entlist, SxVec vec, bool attr,
			bool layer, bool group, bool part)
		{
			// Array form of the translation copy. The 3D switches follow entlist[0] only, and ids
			// are packed five per line as in the array scale2D, but starting at slot 2 because
			// slot 1 holds the ATR, LAY and GRM switches. Nothing is returned.
			try
			{
				if (SxSys.isViewer() == 1 && SxSys.check_viewer)
				{
					throw SxException.createException(33);
				}

				string[] exbuf = new string[entlist.Length + 20];
				SxCom sxcom = SxSys.getSxCom();
				int i;

				SxSys.clear_str(exbuf);

				exbuf[0] = ";COPY3;MOV;@IOFF CON;@IOFF DEL";
				if (entlist[0].is3d)
				{
					exbuf[0] += ";@IOFF FEATURE";
					if (part)
					{
						exbuf[0] += ";@ION CLA";
					}
					else
					{
						exbuf[0] += ";@IOFF CLA";
					}
					exbuf[0] += ";@IOFF HSCH";
				}
				if (attr)
				{
					exbuf[1] = ";@ION ATR";
				}
				else
				{
					exbuf[1] = ";@IOFF ATR";
				}
				if (layer)
				{
					exbuf[1] += ";@ION LAY";
				}
				else
				{
					exbuf[1] += ";@IOFF LAY";
				}
				if (group)
				{
					exbuf[1] += ";@ION GRM";
				}
				else
				{
					exbuf[1] += ";@IOFF GRM";
				}

				i = 2;
				SxEnt[] get_list = getNotGrpList(entlist);
				SxEntGrp[] grp_list = getGrpList(entlist);
				if (get_list != null)
				{
					exbuf[i++] = String.Format(CultureInfo.InvariantCulture, ";@WINID ID {0}", get_list[0].id);
					for (int j = 1; j < get_list.Length; j++)
					{
						if (j % 5 == 0)
						{
							i++;
							exbuf[i] = "";
						}
						exbuf[i] += String.Format(CultureInfo.InvariantCulture, "{0} ", get_list[j].id);
					}
					i++;
					exbuf[i++] = " IDEND";
				}
				if (grp_list != null)
				{
					for (int j = 0; j < grp_list.Length; j++)
					{
						exbuf[i++] = String.Format(CultureInfo.InvariantCulture, ";@GRPID ID {0} IDEND", grp_list[j].id);
					}
				}
				exbuf[i++] = "@GO";
				exbuf[i++] = String.Format(CultureInfo.InvariantCulture, ".DX {0:F8} .DY {1:F8} .NUM 1 :", vec.x, vec.y);
				if (group)
				{
					exbuf[i++] = ".SELECT-NUM /0/";
				}
				exbuf[i++] = ";@JVEND";

				sxcom.exec(exbuf, true, false);
			}
			catch (SxException e)
			{
				SxException.writeLog(e);
				throw e;
			}
			catch (Exception e)
			{
				SxException.writeLog(e);
				throw e;
			}
		}

		/**** 複写変換(2次元)※平行移動 ****/
		public static void copy2D(SxEnt[] entlist, SxVec vec, bool attr,
			bool layer, bool group)
		{
			// Delegates with part set to false.
			if (SxSys.isViewer() == 1 && SxSys.check_viewer)
			{
				throw SxException.createException(33);
			}
			copy2D(entlist, vec, attr, layer, group, false);
		}

		/**** 複写変換(2次元)※ビュー、ウィンドウ毎の平行移動 ****/
		public SxEnt copy2D(SxVS vs, SxPos pos, SxVec vec, bool attr, bool layer, bool group)
		{
			// Turns the vector into a target point, z included; pos (10, 5, 0) with vec (3, -2, 0)
			// gives pos2 (13, 3, 0).
			if (SxSys.isViewer() == 1 && SxSys.check_viewer)
			{
				throw SxException.createException(33);
			}
			SxPos pos2 = new SxPos(pos.x + vec.x, pos.y + vec.y, pos.z + vec.z);
			return this.copy2D(vs, pos, pos2, attr, layer, group);
		}

		/**** 複写変換(2次元)※ビュー、ウィンドウ毎の平行移動 ****/
		public SxEnt copy2D(SxVS vs, SxPos pos, SxPos pos2, bool attr, bool layer, bool group)
		{
			// Copies this entity by the offset from pos to pos2, possibly into another viewport or
			// model given by vs. A 3D entity or one whose info has no viewport throws error 18; a
			// null vs or a vs without a model throws error 3.
			try
			{
				if (SxSys.isViewer() == 1 && SxSys.check_viewer)
				{
					throw SxException.createException(33);
				}
				if (this.is3d)
				{
					throw SxException.createException(18);
				}

				// 図形が存在するビュー、モデル空間取得
				SxInfEnt inf1 = getInf();
				SxVS vs1 = inf1.vs;
				if (vs1 == null)
				{
					throw SxException.createException(18);
				}
				SxModel model1 = inf1.model;

				// ビューポートの取得
				if (vs == null)
				{
					throw SxException.createException(3);
				}
				SxVS vs2 = vs;
				SxModel model2 = vs2.getModel();
				if (model2 == null)
				{
					throw SxException.createException(3);
				}

				// ビューのアクティブ化
				SxWindow org_pd = vs1.setActive();

				// Same model and same viewport reduce to a plain vector copy with z forced to 0
				// and part false; same model with neither viewport of type CON goes to copy2DView;
				// different models, or a CON viewport on either side, go to copy2DWindow.
				if (model1.isEqual(model2) && vs1.isEqual(vs2))
				{
					// 図形の存在するモデル空間と
					// 複写先のモデル空間が同一で、
					// 図形の存在するビューポートと
					// 複写先のビューポートが同一の場合、

					// 複写ベクトルを取得
					SxVec vec = new SxVec(pos2.x - pos.x, pos2.y - pos.y, 0);
					return this.copy2D(vec, attr, layer, group);
				}
				else if (model1.isEqual(model2) && vs1.type != (int)SxVS.TYPE.CON
					&& vs2.type != (int)SxVS.TYPE.CON)
				{
					// 図形の存在するモデル空間と
					// 複写先のモデル空間が同一で、
					// ビューポートが異なる場合、

					return copy2DView(vs1, vs2, pos, pos2, attr, layer, group);
				}
				else
				{
					// 異なるモデル空間間での複写または移動

					// 複写先ウィンドウを取得
					SxWindow copy_pd = vs2.getWindow();
					// A destination viewport without a window throws error 19.
					if (copy_pd == null)
					{
						throw SxException.createException(19);
					}

					// ビューのアクティブ化
					if (vs2.type != (int)SxVS.TYPE.CON)
					{
						// For a non-CON destination, vs2 is activated and then vs1 again, so the
						// source viewport is the active one when copy2DWindow runs.
						vs2.setActive();
						vs1.setActive();
					}
					return copy2DWindow(org_pd, copy_pd, pos, pos2, attr, layer, group);
				}
			}
			catch (SxException e)
			{
				SxException.writeLog(e);
				throw e;
			}
			catch (Exception e)
			{
				SxException.writeLog(e);
				throw e;
			}
		}

		/// <summary>
		/// Copies between two viewports of one model with the VIW command. The destination viewport
		/// is activated first; the macro then hits a control point derived from the source
		/// viewport, selects this entity, and hits pos and pos2 with Z fixed at 0.
		/// </summary>
		private SxEnt copy2DView(SxVS org_vs, SxVS copy_vs,
			SxPos pos, SxPos pos2, bool attr, bool layer, bool group)
		{
			string[] exbuf = new string[10];
			SxCom sxcom = SxSys.getSxCom();
			SxEnt sx_ent = null;

			// 複写先ビューのアクティブ化
			copy_vs.setActive();

			exbuf[0] = ";COPY3;VIW;COPY00";
			if (attr)
			{
				exbuf[1] = ";@ION ATR";
			}
			else
			{
				exbuf[1] = ";@IOFF ATR";
			}
			if (layer)
			{
				exbuf[1] += ";@ION LAY";
			}
			else
			{
				exbuf[1] += ";@IOFF LAY";
			}
			if (group)
			{
				exbuf[1] += ";@ION GRM";
			}
			else
			{
				exbuf[1] += ";@IOFF GRM";
			}

			// コントロールポイントの位置を求める
			SxPos pnt = new SxPos();
			// The control point depends on the source viewport. ORTHO views offset org by one
			// unit: LEF, LOW and REA by (+1, +1), FRO and RIG by (-1, +1), UPP by (+1, -1); any
			// other view type leaves pnt as constructed. PERS uses (-1, -1) without adding org.
			SxInfVS org_vs_inf = org_vs.getInf();
			if (org_vs.type == (int)SxVS.TYPE.ORTHO)
			{
				switch (org_vs_inf.view_type)
				{
					case (int)SxVS.VIEW.LEF:
					case (int)SxVS.VIEW.LOW:
					case (int)SxVS.VIEW.REA:
						pnt.x = 1.0 + org_vs_inf.org.x;
						pnt.y = 1.0 + org_vs_inf.org.y;
						break;
					case (int)SxVS.VIEW.FRO:
					case (int)SxVS.VIEW.RIG:
						pnt.x = -1.0 + org_vs_inf.org.x;
						pnt.y = 1.0 + org_vs_inf.org.y;
						break;
					case (int)SxVS.VIEW.UPP:
						pnt.x = 1.0 + org_vs_inf.org.x;
						pnt.y = -1.0 + org_vs_inf.org.y;
						break;
				}
			}
			else if (org_vs.type == (int)SxVS.TYPE.PERS)
			{
				pnt.x = -1.0;
				pnt.y = -1.0;
			}
			else
			{
				// Other viewport types rotate the vector (1, 1) by angle degrees and add org: at 0
				// degrees the point is org + (1, 1); at 90 degrees cos is 0 and sin is 1, giving
				// org + (-1, 1).
				pnt.x = Math.Cos(SxMatrix3.degToRad(org_vs_inf.angle))
					- Math.Sin(SxMatrix3.degToRad(org_vs_inf.angle))
					+ org_vs_inf.org.x;
				pnt.y = Math.Sin(SxMatrix3.degToRad(org_vs_inf.angle))
					+ Math.Cos(SxMatrix3.degToRad(org_vs_inf.angle))
					+ org_vs_inf.org.y;
			}

			exbuf[2] = String.Format(CultureInfo.InvariantCulture, ";@HIT X {0:F8} Y {1:F8} Z 0 ,", pnt.x, pnt.y);
			// The selection uses @WINID with this.id whatever the entity type.
			exbuf[3] = String.Format(CultureInfo.InvariantCulture, ";@WINID ID {0} IDEND", id);
			exbuf[4] = "@GO";
			exbuf[5] = String.Format(CultureInfo.InvariantCulture, ";@HIT X {0:F8} Y {1:F8} Z 0 ,", pos.x, pos.y);
			exbuf[6] = String.Format(CultureInfo.InvariantCulture, ";@HIT X {0:F8} Y {1:F8} Z 0 ,", pos2.x, pos2.y);
			if (group)
			{
				exbuf[7] = ".SELECT-NUM /0/";
			}
			exbuf[8] = ";@JVEND";

			// マクロ実行
			sxcom.exec(exbuf, true);

			// Unlike copy2D there is no FC branch and no SxEntPart branch: every segment reads
			// getEntSegList, and an entity matching none of the checks returns null.
			SxEnt[] list = null;
			if (this is SxEntSeg)
			{
				list = sxcom.getEntSegList();
			}
			else if (this is SxEntRPart)
			{
				list = sxcom.getEntRPartList();
			}
			else if (this is SxEntRefer)
			{
				list = sxcom.getEntReferList();
			}
			else if (this is SxEntGrp)
			{
				list = null;
			}
			if (list != null)
			{
				sx_ent = list[0];
			}

			return sx_ent;
		}

		/// <summary>
		/// Copies into another window with the WIN command and DEL switched off. The selection and
		/// the from point carry the source window number org_pd.pdno after S, and the to point
		/// carries copy_pd.pdno, tying each point to its window. The result is picked as in
		/// copy2DView.
		/// </summary>
		private SxEnt copy2DWindow(SxWindow org_pd, SxWindow copy_pd,
			SxPos pos, SxPos pos2, bool attr, bool layer, bool group)
		{
			string[] exbuf = new string[10];
			SxCom sxcom = SxSys.getSxCom();
			SxEnt sx_ent = null;

			exbuf[0] = ";COPY3;WIN;@IOFF DEL";
			if (attr)
			{
				exbuf[1] = ";@ION ATR";
			}
			else
			{
				exbuf[1] = ";@IOFF ATR";
			}
			if (layer)
			{
				exbuf[1] += ";@ION LAY";
			}
			else
			{
				exbuf[1] += ";@IOFF LAY";
			}
			if (group)
			{
				exbuf[1] += ";@ION GRM";
			}
			else
			{
				exbuf[1] += ";@IOFF GRM";
			}

			exbuf[2] = String.Format(CultureInfo.InvariantCulture, ";@WINID S {0} ID {1} IDEND", org_pd.pdno, id);
			exbuf[3] = "@GO";
			exbuf[4] = String.Format(CultureInfo.InvariantCulture, ";@HIT S {0} X {1:F8} Y {2:F8} Z 0 ,", org_pd.pdno, pos.x, pos.y);
			exbuf[5] = String.Format(CultureInfo.InvariantCulture, ";@HIT S {0} X {1:F8} Y {2:F8} Z 0 ,", copy_pd.pdno, pos2.x, pos2.y);
			if (group)
			{
				exbuf[6] = ".SELECT-NUM /0/";
			}
			exbuf[7] = ";@JVEND";

			// マクロ実行
			sxcom.exec(exbuf, true);

			SxEnt[] list = null;
			if (this is SxEntSeg)
			{
				list = sxcom.getEntSegList();
			}
			else if (this is SxEntRPart)
			{
				list = sxcom.getEntRPartList();
			}
			else if (this is SxEntRefer)
			{
				list = sxcom.getEntReferList();
			}
			else if (this is SxEntGrp)
			{
				list = null;
			}
			if (list != null)
			{
				sx_ent = list[0];
			}

			return sx_ent;
		}

		/**** 複写変換(2次元)※ビュー、ウィンドウ毎の平行移動 ****/
		public static void copy2D(SxEnt[] entlist, SxVS vs, SxPos pos, SxVec vec, bool attr,
			bool layer, bool group)
		{
			// Array form: turns vec into the target point pos + vec, z included, and delegates.
			if (SxSys.isViewer() == 1 && SxSys.check_viewer)
			{
				throw SxException.createException(33);
			}
			SxPos pos2 = new SxPos(pos.x + vec.x, pos.y + vec.y, pos.z + vec.z);
			copy2D(entlist, vs, pos, pos2, attr, layer, group);
		}

		/**** 複写変換(2次元)※ビュー、ウィンドウ毎の平行移動 ****/
		public static void copy2D(SxEnt[] entlist, SxVS vs, SxPos pos, SxPos pos2,
			bool attr, bool layer, bool group)
		{
			// Array form of the viewport-aware copy. entlist[0] alone decides the 3D check and
			// supplies the source viewport and model for all entries. Errors 18, 3 and 19 arise
			// under the same conditions as in the single-entity version.
			try
			{
				if (SxSys.isViewer() == 1 && SxSys.check_viewer)
				{
					throw SxException.createException(33);
				}

				if (entlist[0].is3d)
				{
					throw SxException.createException(18);
				}

				// 図形が存在するビュー、モデル空間取得
				SxInfEnt inf1 = entlist[0].getInf();
				SxVS vs1 = inf1.vs;
				if (vs1 == null)
				{
					throw SxException.createException(18);
				}
				SxModel model1 = inf1.model;

				// ビューポートの取得
				if (vs == null)
				{
					throw SxException.createException(3);
				}
				SxVS vs2 = vs;
				SxModel model2 = vs2.getModel();
				if (model2 == null)
				{
					throw SxException.createException(3);
				}

				// ビューのアクティブ化
				vs1.setActive();
				// Here the source window is read with getWindow after activating vs1, not taken
				// from the value setActive returns.
				SxWindow org_pd = vs1.getWindow();

				if (model1.isEqual(model2) && vs1.isEqual(vs2))
				{
					// 図形の存在するモデル空間と
					// 複写先のモデル空間が同一で、
					// 図形の存在するビューポートと
					// 複写先のビューポートが同一の場合、

					// 複写ベクトルを取得
					SxVec vec = new SxVec(pos2.x - pos.x, pos2.y - pos.y, 0);
					copy2D(entlist, vec, attr, layer, group);
				}
				else if (model1.isEqual(model2) && vs1.type != (int)SxVS.TYPE.CON
					&& vs2.type != (int)SxVS.TYPE.CON)
				{
					// 図形の存在するモデル空間と
					// 複写先のモデル空間が同一で、
					// ビューポートが異なる場合、

					copy2DView(entlist, vs1, vs2, pos, pos2, attr, layer, group);
				}
				else
				{
					// 異なるモデル空間間での複写または移動

					// 複写先ウィンドウを取得
					SxWindow copy_pd = vs2.getWindow();
					if (copy_pd == null)
					{
						throw SxException.createException(19);
					}

					// ビューのアクティブ化
					if (vs2.type != (int)SxVS.TYPE.CON)
					{
						vs2.setActive();
						vs1.setActive();
					}
					copy2DWindow(entlist, org_pd, copy_pd, pos, pos2, attr, layer, group);
				}
			}
			catch (SxException e)
			{
				SxException.writeLog(e);
				throw e;
			}
			catch (Exception e)
			{
				SxException.writeLog(e);
				throw e;
			}
		}

		private static void copy2DView(SxEnt[] entlist, SxVS org_vs, SxVS copy_vs,
			SxPos pos, SxPos pos2, bool attr, bool layer, bool group)
		{
			// entlistはorg_vsのビュー上にあるので、
			// このビューに対して平行移動

			string[] exbuf = new string[entlist.Length + 10];
			SxCom sxcom = SxSys.getSxCom();
			int i = 0;

			// 複写先ビューのアクティブ化
			copy_vs.setActive();

			exbuf[0] = ";COPY3;VIW;COPY00";
			if (attr)
			{
				exbuf[1] = ";@ION ATR";
			}
			else
			{
				exbuf[1] = ";@IOFF ATR";
			}
			if (layer)
			{
				exbuf[1] += ";@ION LAY";
			}
			else
			{
				exbuf[1] += ";@IOFF LAY";
			}
			if (group)
			{
				exbuf[1] += ";@ION GRM";
			}
			else
			{
				exbuf[1] += ";@IOFF GRM";
			}

			// コントロールポイントの位置を求める
			SxPos pnt = new SxPos();
			SxInfVS org_vs_inf = org_vs.getInf();
			if (org_vs.type == (int)SxVS.TYPE.ORTHO)
			{
				switch (org_vs_inf.view_type)
				{
					case (int)SxVS.VIEW.LEF:
					case (int)SxVS.VIEW.LOW:
					case (int)SxVS.VIEW.REA:
						pnt.x = 1.0 + org_vs_inf.org.x;
						pnt.y = 1.0 + org_vs_inf.org.y;
						break;
					case (int)SxVS.VIEW.FRO:
					case (int)SxVS.VIEW.RIG:
						pnt.x = -1.0 + org_vs_inf.org.x;
						pnt.y = 1.0 + org_vs_inf.org.y;
						break;
					case (int)SxVS.VIEW.UPP:
						pnt.x = 1.0 + org_vs_inf.org.x;
						pnt.y = -1.0 + org_vs_inf.org.y;
						break;
				}
			}
			else if (org_vs.type == (int)SxVS.TYPE.PERS)
			{
				pnt.x = -1.0;
				pnt.y = -1.0;
			}
			else
			{
				pnt.x = Math.Cos(SxMatrix3.degToRad(org_vs_inf.angle))
					- Math.Sin(SxMatrix3.degToRad(org_vs_inf.angle))
					+ org_vs_inf.org.x;
				pnt.y = Math.Sin(SxMatrix3.degToRad(org_vs_inf.angle))
					+ Math.Cos(SxMatrix3.degToRad(org_vs_inf.angle))
					+ org_vs_inf.org.y;
			}

			exbuf[2] = String.Format(CultureInfo.InvariantCulture, ";@HIT X {0:F8} Y {1:F8} Z 0 ,", pnt.x, pnt.y);

			// Slot 2 holds the control point hit, so the ids begin at slot 3.
			i = 3;
			SxEnt[] get_list = getNotGrpList(entlist);
			SxEntGrp[] grp_list = getGrpList(entlist);
			if (get_list != null)
			{
				exbuf[i++] = String.Format(CultureInfo.InvariantCulture, ";@WINID ID {0}", get_list[0].id);
				for (int j = 1; j < get_list.Length; j++)
				{
					if (j % 5 == 0)
					{
						i++;
						exbuf[i] = "";
					}
					exbuf[i] += String.Format(CultureInfo.InvariantCulture, "{0} ", get_list[j].id);
				}
				i++;
				exbuf[i++] = " IDEND";
			}
			if (grp_list != null)
			{
				for (int j = 0; j < grp_list.Length; j++)
				{
					exbuf[i++] = String.Format(CultureInfo.InvariantCulture, ";@GRPID ID {0} IDEND", grp_list[j].id);
				}
			}
			exbuf[i++] = "@GO";
			exbuf[i++] = String.Format(CultureInfo.InvariantCulture, ";@HIT X {0:F8} Y {1:F8} Z 0 ,", pos.x, pos.y);
			exbuf[i++] = String.Format(CultureInfo.InvariantCulture, ";@HIT X {0:F8} Y {1:F8} Z 0 ,", pos2.x, pos2.y);
			if (group)
			{
				exbuf[i++] = ".SELECT-NUM /0/";
			}
			exbuf[i++] = ";@JVEND";

			// マクロ実行
			sxcom.exec(exbuf, true, false);
		}

		private static void copy2DWindow(SxEnt[] entlist, SxWindow org_pd, SxWindow copy_pd,
			SxPos pos, SxPos pos2, bool attr, bool layer, bool group)
		{
			string[] exbuf = new string[entlist.Length + 10];
			SxCom sxcom = SxSys.getSxCom();
			int i = 0;

			exbuf[0] = ";COPY3;WIN;@IOFF DEL";
			if (attr)
			{
				exbuf[1] = ";@ION ATR";
			}
			else
			{
				exbuf[1] = ";@IOFF ATR";
			}
			if (layer)
			{
				exbuf[1] += ";@ION LAY";
			}
			else
			{
				exbuf[1] += ";@IOFF LAY";
			}
			if (group)
			{
				exbuf[1] += ";@ION GRM";
			}
			else
			{
				exbuf[1] += ";@IOFF GRM";
			}

			i = 2;
			SxEnt[] get_list = getNotGrpList(entlist);
			SxEntGrp[] grp_list = getGrpList(entlist);
			if (get_list != null)
			{
				exbuf[i++] = String.Format(CultureInfo.InvariantCulture, ";@WINID S {0} ID {1}", org_pd.pdno, get_list[0].id);
				for (int j = 1; j < get_list.Length; j++)
				{
					if (j % 5 == 0)
					{
						i++;
						exbuf[i] = "";
					}
					exbuf[i] += String.Format(CultureInfo.InvariantCulture, "{0} ", get_list[j].id);
				}
				i++;
				exbuf[i++] = " IDEND";
			}
			if (grp_list != null)
			{
				for (int j = 0; j < grp_list.Length; j++)
				{
					exbuf[i++] = String.Format(CultureInfo.InvariantCulture, ";@GRPID ID {0} IDEND", grp_list[j].id);
				}
			}
			exbuf[i++] = "@GO";
			exbuf[i++] = String.Format(CultureInfo.InvariantCulture, ";@HIT S {0} X {1:F8} Y {2:F8} Z 0 ,", org_pd.pdno, pos.x, pos.y);
			exbuf[i++] = String.Format(CultureInfo.InvariantCulture, ";@HIT S {0} X {1:F8} Y {2:F8} Z 0 ,", copy_pd.pdno, pos2.x, pos2.y);
			if (group)
			{
				exbuf[i++] = ".SELECT-NUM /0/";
			}
			exbuf[i++] = ";@JVEND";

			// マクロ実行
			sxcom.exec(exbuf, true, false);
		}

		/**** 回転複写変換(2次元)※角度はx軸から反時計回りに度で指定 ****/
		public SxEnt copy2DRotate(SxPos pos, double ang, bool attr, bool layer, bool group, bool part)
		{
			// Rotate-copies this entity about pos by ang degrees. .ANG, .NUM 1 and the ":"
			// terminator each take their own slot; the switches and the result-list choice match
			// the translation copy2D.
			try
			{
				if (SxSys.isViewer() == 1 && SxSys.check_viewer)
				{
					throw SxException.createException(33);
				}

				string[] exbuf = new string[15];
				SxCom sxcom = SxSys.getSxCom();
				SxEnt sx_ent = null;

				SxSys.clear_str(exbuf);

				exbuf[0] = ";COPY3;ROT;@IOFF CON;@IOFF DEL";
				if (this.is3d)
				{
					exbuf[0] += ";@IOFF FEATURE";
					if (part)
					{
						exbuf[0] += ";@ION CLA";
					}
					else
					{
						exbuf[0] += ";@IOFF CLA";
					}
					exbuf[0] += ";@IOFF HSCH";
				}
				if (attr)
				{
					exbuf[1] = ";@ION ATR";
				}
				else
				{
					exbuf[1] = ";@IOFF ATR";
				}
				if (layer)
				{
					exbuf[1] += ";@ION LAY";
				}
				else
				{
					exbuf[1] += ";@IOFF LAY";
				}
				if (group)
				{
					exbuf[1] += ";@ION GRM";
				}
				else
				{
					exbuf[1] += ";@IOFF GRM";
				}
				if (this is SxEntGrp)
				{
					exbuf[2] = String.Format(CultureInfo.InvariantCulture, "@GRPID ID {0} IDEND", id);
				}
				else
				{
					exbuf[2] = String.Format(CultureInfo.InvariantCulture, "@WINID ID {0} IDEND", id);
				}
				exbuf[3] = "@GO";
				exbuf[4] = String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8} ,", pos.x, pos.y, pos.z);
				// ang is written with twelve decimals; 30 becomes "30.000000000000".
				exbuf[5] = String.Format(CultureInfo.InvariantCulture, ".ANG {0:F12}", ang);
				exbuf[6] = ".NUM 1";
				exbuf[7] = ":";
				if (group)
				{
					exbuf[8] = ".SELECT-NUM /0/";
				}
				exbuf[9] = ";@JVEND";

				sxcom.exec(exbuf, true);

				SxEnt[] list = null;
				if (this is SxEntSeg)
				{
					if (type == (int)SxEnt.TYPE.FC)
					{
						list = sxcom.getEntFCList();
					}
					else
					{
						list = sxcom.getEntSegList();
					}
				}
				else if (this is SxEntPart)
				{
					list = sxcom.getEntPartList();
				}
				else if (this is SxEntRPart)
				{
					list = sxcom.getEntRPartList();
				}
				else if (this is SxEntRefer)
				{
					list = sxcom.getEntReferList();
				}
				else if (this is SxEntGrp)
				{
					list = null;
				}
				if (list != null)
				{
					sx_ent = list[0];
				}
				return sx_ent;
			}
			catch (SxException e)
			{
				SxException.writeLog(e);
				throw e;
			}
			catch (Exception e)
			{
				SxException.writeLog(e);
				throw e;
			}
		}

		/**** 回転複写変換(2次元)※角度はx軸から反時計回りに度で指定 ****/
		public SxEnt copy2DRotate(SxPos pos, double ang, bool attr, bool layer, bool group)
		{
			if (SxSys.isViewer() == 1 && SxSys.check_viewer)
			{
				throw SxException.createException(33);
			}
			// Delegates with part set to false.
			return this.copy2DRotate(pos, ang, attr, layer, group, false);
		}

		/**** 回転複写変換(2次元)※角度はx軸から反時計回りにラジアンで指定 ****/
		public SxEnt copy2DRotateRad(SxPos pos, double ang, bool attr, bool layer, bool group, bool part)
		{
			if (SxSys.isViewer() == 1 && SxSys.check_viewer)
			{
				throw SxException.createException(33);
			}
			// Converts radians to degrees before delegating; π/2 becomes 90.
			return this.copy2DRotate(pos, SxMatrix3.radToDeg(ang), attr, layer, group, part);
		}

		/**** 回転複写変換(2次元)※角度はx軸から反時計回りにラジアンで指定 ****/
		public SxEnt copy2DRotateRad(SxPos pos, double ang, bool attr, bool layer, bool group)
		{
			if (SxSys.isViewer() == 1 && SxSys.check_viewer)
			{
				throw SxException.createException(33);
			}
			// Sets part to false; the radian conversion happens in the six-argument overload.
			return this.copy2DRotateRad(pos, ang, attr, layer, group, false);
		}

		/**** 回転複写変換(2次元)※角度はx軸から反時計回りに度で指定 ****/
		public static void copy2DRotate(SxEnt[] entlist, SxPos pos, double ang,
			bool attr, bool layer, bool group, bool part)
		{
			// Array form of the rotate copy: the 3D switches follow entlist[0], ids are packed
			// five per line from slot 2, groups take one line each, then come the base point,
			// angle, .NUM 1 and ":" lines. Nothing is returned.
			try
			{
				if (SxSys.isViewer() == 1 && SxSys.check_viewer)
				{
					throw SxException.createException(33);
				}

				string[] exbuf = new string[entlist.Length + 20];
				SxCom sxcom = SxSys.getSxCom();
				int i;

				SxSys.clear_str(exbuf);

				exbuf[0] = ";COPY3;ROT;@IOFF CON;@IOFF DEL";
				if (entlist[0].is3d)
				{
					exbuf[0] += ";@IOFF FEATURE";
					if (part)
					{
						exbuf[0] += ";@ION CLA";
					}
					else
					{
						exbuf[0] += ";@IOFF CLA";
					}
					exbuf[0] += ";@IOFF HSCH";
				}
				if (attr)
				{
					exbuf[1] = ";@ION ATR";
				}
				else
				{
					exbuf[1] = ";@IOFF ATR";
				}
				if (layer)
				{
					exbuf[1] += ";@ION LAY";
				}
				else
				{
					exbuf[1] += ";@IOFF LAY";
				}
				if (group)
				{
					exbuf[1] += ";@ION GRM";
				}
				else
				{
					exbuf[1] += ";@IOFF GRM";
				}

				i = 2;
				SxEnt[] get_list = getNotGrpList(entlist);
				SxEntGrp[] grp_list = getGrpList(entlist);
				if (get_list != null)
				{
					exbuf[i++] = String.Format(CultureInfo.InvariantCulture, ";@WINID ID {0}", get_list[0].id);
					for (int j = 1; j < get_list.Length; j++)
					{
						if (j % 5 == 0)
						{
							i++;
							exbuf[i] = "";
						}
						exbuf[i] += String.Format(CultureInfo.InvariantCulture, "{0} ", get_list[j].id);
					}
					i++;
					exbuf[i++] = " IDEND";
				}
				if (grp_list != null)
				{
					for (int j = 0; j < grp_list.Length; j++)
					{
						exbuf[i++] = String.Format(CultureInfo.InvariantCulture, ";@GRPID ID {0} IDEND", grp_list[j].id);
					}
				}
				exbuf[i++] = "@GO";
				exbuf[i++] = String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8} ,", pos.x, pos.y, pos.z);
				exbuf[i++] = String.Format(CultureInfo.InvariantCulture, ".ANG {0:F12}", ang);
				exbuf[i++] = ".NUM 1";
				exbuf[i++] = ":";
				if (group)
				{
					exbuf[i++] = ".SELECT-NUM /0/";
				}
				exbuf[i++] = ";@JVEND";

				sxcom.exec(exbuf, true, false);
			}
			catch (SxException e)
			{
				SxException.writeLog(e);
				throw e;
			}
			catch (Exception e)
			{
				SxException.writeLog(e);
				throw e;
			}
		}

		/**** 回転複写変換(2次元)※角度はx軸から反時計回りに度で指定 ****/
		public static void copy2DRotate(SxEnt[] entlist, SxPos pos, double ang, bool attr, bool layer, bool group)
		{
			if (SxSys.isViewer() == 1 && SxSys.check_viewer)
			{
				throw SxException.createException(33);
			}
			// Delegates with part set to false.
			copy2DRotate(entlist, pos, ang, attr, layer, group, false);
		}

		/**** 回転複写変換(2次元)※角度はx軸から反時計回りにラジアンで指定 ****/
		public static void copy2DRotateRad(SxEnt[] entlist, SxPos pos, double ang, bool attr, bool layer, bool group, bool part)
		{
			if (SxSys.isViewer() == 1 && SxSys.check_viewer)
			{
				throw SxException.createException(33);
			}
			// Converts radians to degrees, then runs the array rotate copy.
			copy2DRotate(entlist, pos, SxMatrix3.radToDeg(ang), attr, layer, group, part);
		}

		/**** 回転複写変換(2次元)※角度はx軸から反時計回りにラジアンで指定 ****/
		public static void copy2DRotateRad(SxEnt[] entlist, SxPos pos, double ang, bool attr, bool layer, bool group)
		{
			if (SxSys.isViewer() == 1 && SxSys.check_viewer)
			{
				throw SxException.createException(33);
			}
			// Sets part to false and passes the angle on still in radians.
			copy2DRotateRad(entlist, pos, ang, attr, layer, group, false);
		}
	}
}
