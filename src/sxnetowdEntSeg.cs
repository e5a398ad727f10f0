/*
 * Edits drawing elements such as balloons and dimensions, along with their terminal marks,
 * auxiliary lines and text. Each method builds a short command script in a string array and passes
 * it to the shared SxCom object from SxSys.getSxCom. A script is a leading command line, option
 * lines, a pick of the target by id, and a closing ;@JVEND line, run by com.exec. After the edit,
 * instance methods read com.getEntSegList and copy the first returned element's id, prmno and type
 * into this object, because the edited element may come back under new numbers; many of them also
 * re-hide it if it was hidden before. The static methods take element lists and write their ids
 * into one pick block, and SxEntx is a small holder for four element numbers.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

#pragma warning disable 1591
namespace sxnet
{
/// <summary>
/// 図形要素の種類を識別します。
/// </summary>
public partial class SxEntSeg : SxEnt
{
  //*********************************************
  /// <summary>
  /// バルーンを作成する。
  /// </summary>
  /// <param name="cinf1">上段文字情報</param>
  /// <param name="cinf2">下段文字情報</param>
  /// <param name="vec">バルーンの方向ベクトル</param>
  /// <exception cref="SxException">新規バルーンの作成に失敗しました。</exception>
  /// <remarks>
  /// バルーン以外では使用不可。
  /// ビュアーでは使用できません。
  /// バルーンの要素番号( seg.id )、属性番号( seg.prmno )、種類( seg.type )の何れかの情報が更新されます。
  /// </remarks>
  public void addBalloon(string cinf1, string cinf2, SxVec vec)
  {
    // Every exception is written to the log by SxException.writeLog and then rethrown to the
    // caller, so failures from validation and from com.exec both reach the caller logged.
    try
    {
      // Stops with code 33 when SxSys reports a viewer session and the check_viewer switch is on;
      // the same guard opens every public method in this class.
      if(SxSys.isViewer() == 1 && SxSys.check_viewer) throw SxException.createException(33);
      SxCom com = SxSys.getSxCom();
      SxGeomBalloon geom = null;
      SxPos bpnt = null;
      string[] cbuf = new string[10];
      string ci1 = null ,ci2 = null;
      int cbufno = 0;

      // A wrong element type gives code 18, an empty upper text or a direction shorter than 1e-8
      // gives code 3, and either text over 10 bytes as measured by SxSys.byteLeng gives code 26,
      // all before anything is sent.
      if(Type != SEGTYPE_BALL)throw SxException.createException(18);
      if(cinf1 == null || cinf1 == "")throw SxException.createException(3);
      if(SxSys.byteLeng(cinf1) > 10)throw SxException.createException(26);
      if(SxSys.byteLeng(cinf2) > 10)throw SxException.createException(26);
      if(vec.getLeng() < 1.0e-8)throw SxException.createException(3);

      //----------------------------------
      geom = getGeom() as SxGeomBalloon;
      // The type check alone is not enough: code 24 is raised when the geometry does not cast to
      // SxGeomBalloon, since its fields are needed below.
      if(geom == null)throw SxException.createException(24);

      // The new balloon is placed beside the last balloon already added, or beside the main
      // balloon at geom.pnt when n_addball is zero, so repeated calls chain outward in the given
      // direction.
      if(geom.n_addball == 0)bpnt = new SxPos(geom.pnt);
      else bpnt = new SxPos(geom.addball[geom.n_addball - 1].pnt);

      // Offset equals the unit direction times half the diameter divided by the geometry scale;
      // for example, diam 10, scale 2 and vec (3,0,0) normalize to (1,0,0) and move the point by
      // 2.5 along x.
      SxVec vd = new SxVec(vec);
      vd.normalize();
      bpnt.x += vd.x * geom.diam / 2 / geom.scale;
      bpnt.y += vd.y * geom.diam / 2 / geom.scale;
      bpnt.z += vd.z * geom.diam / 2 / geom.scale;

      // Slashes inside the texts are doubled because the texts travel between /.../ delimiters in
      // the .UTXT and .DTXT options. A null or empty lower text is sent as a single space.
      ci1 = cinf1.Replace("/","//");
      if(cinf2 == null || cinf2 == "")ci2 = " ";
      else ci2 = cinf2.Replace("/","//");
      //----------------------------------
      cbuf[cbufno++]  = ";BALOON;BAL;ADD";
      
      // The upper and lower texts share one option line, in the order upper then lower.
      cbuf[cbufno++] = string.Format(CultureInfo.InvariantCulture, ".UTXT /{0}/ .DTXT /{1}/", ci1, ci2);
      // Coordinates are written with eight decimals in the invariant culture, so the decimal
      // separator is a dot whatever the machine's locale.
      cbuf[cbufno++] = string.Format(CultureInfo.InvariantCulture, "@ON X {0:F8} Y {1:F8} Z {2:F8} ,", bpnt.x, bpnt.y, bpnt.z);
      cbuf[cbufno++]  = ";@JVEND";

      // Once the script has run, the first element reported by the command layer becomes this
      // object's identity; when no list is returned, the old numbers are kept.
      com.exec(cbuf, true);
      SxEntSeg[] gets;
      gets = com.getEntSegList();
      if(gets != null)
      {
        this.id = gets[0].id;
        this.prmno = gets[0].prmno;
        this.type = gets[0].type;
      }
    }
    catch(SxException e){ SxException.writeLog(e); throw e; }
    catch(Exception e){ SxException.writeLog(e); throw e; }
  }
  //*********************************************
  /// <summary>
  /// バルーンを削除する。
  /// </summary>
  /// <param name="no">削除するバルーンの指定番号(1～)</param>
  /// <exception cref="SxException">指定されたバルーンの削除に失敗しました。</exception>
  /// <remarks>
  /// バルーン以外では使用不可。
  /// ビュアーでは使用できません。
  /// バルーンの要素番号( seg.id )、属性番号( seg.prmno )、種類( seg.type )の何れかの情報が更新されます。
  /// 削除したことで付属線が存在しなくなった時は、自動的に付属線も削除されます。
  /// </remarks>
  public void deleteBalloon(int no)
  {
    try
    {
      // Same viewer guard as addBalloon; the logging and rethrow pattern of the surrounding try
      // block is also the same.
      if(SxSys.isViewer() == 1 && SxSys.check_viewer) throw SxException.createException(33);
      SxCom com = SxSys.getSxCom();
      string[] cbuf = new string[10];
      int cbufno = 0;
      SxPos bpnt = null;

      // Only balloons can have added balloons removed; any other element type gives code 18.
      if(Type != SEGTYPE_BALL)throw SxException.createException(18);

      //----------------------------------
      SxGeomBalloon geom;
      geom = getGeom() as SxGeomBalloon;
      // A geometry that is not a SxGeomBalloon gives code 24 before any index is used.
      if(geom == null )throw SxException.createException(24);
      // no is 1-based and counts only the added balloons, so 0, negatives or a value past
      // n_addball give code 3; for example, with three added balloons, no = 3 reads addball[2].
      if(no <= 0 || no > geom.n_addball)throw SxException.createException(3);
      // The stored point of the chosen added balloon is what tells the command which part of the
      // group to pick, together with the element id.
      bpnt = geom.addball[no - 1].pnt;
      //----------------------------------
      cbuf[cbufno++]  = ";BALOON;BAL;DEL";
      
      // The pick line carries the element id, the visibility value 2 and the point, formatted in
      // the invariant culture without a fixed decimal count.
      cbuf[cbufno++] = string.Format(CultureInfo.InvariantCulture, ";@PICKID ID {0} VISI 2 P {1} {2} {3} IDEND", id, bpnt.x, bpnt.y, bpnt.z);
      cbuf[cbufno++]  = ";@JVEND";

      // After exec, this object takes the first returned element's numbers, as in addBalloon.
      com.exec(cbuf, true);
      SxEntSeg[] gets;
      gets = com.getEntSegList();
      if(gets != null)
      {
        this.id = gets[0].id;
        this.prmno = gets[0].prmno;
        this.type = gets[0].type;
      }
    }
    catch(SxException e){ SxException.writeLog(e); throw e; }
    catch(Exception e){ SxException.writeLog(e); throw e; }
  }
  //*********************************************
  /// <summary>
  /// 寸法の文字を表示・非表示を設定する。
  /// [2010.01.01]
  /// </summary>
  /// <param name="disp">表示or非表示</param>
  /// <exception cref="SxException">指定された図形要素の文字表示・非表示に失敗しました。</exception>
  /// <remarks>
  /// 寸法以外では使用不可。
  /// ビュアーでは使用できません。
  /// 図形要素の要素番号( seg.id )、属性番号( seg.prmno )、種類( seg.type )の何れかの情報が更新されます。
  /// 部品表の属性表示も変更したい場合は、テーブルの編集後に実行して下さい。
  /// </remarks>
  public void setDimTextVisible(bool disp)
  {
    // Besides the logging rethrows, a NullReferenceException, for example from a geometry without
    // txtinfo, is turned into code 3 without being logged; the following single-element edits
    // share this handling.
    try
    {
      if(SxSys.isViewer() == 1 && SxSys.check_viewer) throw SxException.createException(33);
      SxCom com = SxSys.getSxCom();
      string[] cbuf = new string[20];
      int cbufno = 0;
      bool disp_state = true;

      // Only element types 15, 24, 25, 26, 27 and 29 are accepted here; any other type gives code
      // 18 before the geometry is read.
      switch (type)
      {
      case 15:
      case 24:
      case 25:
      case 26:
      case 27:
      case 29:
          break;
      default:
          throw SxException.createException(18);
      }

      //----------------------------------
      string class_name = (getGeom()).ToString();
      switch (class_name)
      {
      case "sxnet.SxGeomLengthDim": disp_state = (getGeom() as SxGeomLengthDim).txtinfo.disp; break;
      case "sxnet.SxGeomDiaDim": disp_state = (getGeom() as SxGeomDiaDim).txtinfo.disp; break;
      case "sxnet.SxGeomAngDim": disp_state = (getGeom() as SxGeomAngDim).txtinfo.disp; break;
      case "sxnet.SxGeomChamDim": disp_state = (getGeom() as SxGeomChamDim).txtinfo.disp; break;
      case "sxnet.SxGeomArcLengDim": disp_state = (getGeom() as SxGeomArcLengDim).txtinfo.disp; break;
      case "sxnet.SxGeomAplDim": disp_state = (getGeom() as SxGeomAplDim).txtinfo.disp; break;
      default: throw SxException.createException(18);
      }

      // The DSP command carries no on or off value, so it is sent only when the current flag
      // differs from disp; asking for the state already shown sends nothing and leaves the element
      // untouched.
      if (disp_state != disp)
      {
        // The pick and the @GO share one line here, between the command header and the closing
        // line.
        cbuf[cbufno++] = ";CHGDM2;CDIM;DSP";

        cbuf[cbufno++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0} IDEND @GO", id);
        cbuf[cbufno++] = ";@JVEND";

        // 可視属性設定
        bool old_visi = getInf().visi;

        // old_visi is captured before exec, so an element that was hidden before the edit is
        // hidden again through setVisible(false) on its refreshed id afterwards.
        com.exec(cbuf, true);
        SxEntSeg[] gets;
        gets = com.getEntSegList();
        if (gets != null)
        {
          this.id = gets[0].id;
          this.prmno = gets[0].prmno;
          this.type = gets[0].type;
        }

        // 可視属性設定
        if (!old_visi) this.setVisible(false);
      }
    }
    catch(SxException e){ SxException.writeLog(e); throw e; }
    catch (System.NullReferenceException){ throw SxException.createException(3); }
    catch(Exception e){ SxException.writeLog(e); throw e; }
  }
  //*********************************************
  /// <summary>
  /// 端末マークや寸法線が反対側に来るよう変更する。
  /// [2010.07.28]
  /// </summary>
  /// <param name="arrow_type">端末マークの種別</param>
  /// <param name="which_arrow">端末(1～3)</param>
  /// <param name="lead_line_no">引出線番号(1 ? 本数(引出線の場合)</param>
  /// <exception cref="SxException">指定された図形要素の端末マークや寸法線をの変更に失敗しました。</exception>
  /// <remarks>
  /// 引出線の場合はtype:15、寸法線、平行寸法線、２点寸法線、角度寸法線、円弧寸法線、キャップ付きの場合は type:25、寸法補助線の場合はtype:29、
  /// 寸法補助記号(φなど)付き寸法・平行寸法・角度寸法は type:15、一般線の端末・寸法補助線の端末・中心から半径寸法・角度寸法(直線に沿って測定する)は type:24、　
  /// 2点寸法・円弧長さ・角度寸法(3点を通る円弧に沿って測定する)は type:27、半径・直径寸法は type:26、
  /// 角度寸法・面取り寸法・多方向寸法(汎用公差用)は type:28_、3D寸法線は type:44_、溶接記号なら type:43、
  /// 幾何公差記号なら type:45 の場合のみ指定可能。
  /// 端末マークの指定として arrow_type…NMK:0、SBAR:1、BAR:2、DOT:3、　端末指定 which_arrow…始点:1、終点:2、中心:3、
  /// 引出線番号 lead_line_no…引出線かバルーンの場合:1～本数、幾何公差記号の場合…適用(複数)引出線の場合:1～3、データム参照(コンパートメント2以上)の場合:4～6
  /// ビュアーでは使用できません。
  /// 図形要素の要素番号( seg.id )、属性番号( seg.prmno )、種類( seg.type )の何れかの情報が更新されます。
  /// 寸法に限らず、引出線・バルーン・溶接記号・幾何公差も反転します。
  /// </remarks>
  public void editTerminalMark(int arrow_type,int which_arrow,int lead_line_no)
  {
    try
    {
      // Same viewer guard; the two range checks that follow run before the element type is
      // examined.
      if(SxSys.isViewer() == 1 && SxSys.check_viewer) throw SxException.createException(33);
      SxCom com = SxSys.getSxCom();
      string[] cbuf = new string[20];
      int cbufno = 0;

      // 端末マーク&端末チェック
      if(arrow_type < 0 || arrow_type > 3)throw SxException.createException(3);
      // arrow_type must be 0 to 3 and which_arrow 1 to 3, otherwise code 3; the remarks list 1 as
      // start, 2 as end and 3 as centre.
      if (which_arrow < 1 || which_arrow > 3)throw SxException.createException(3);

      // type 別処理
      switch (type)
      {
        // For lead-line elements, lead_line_no is bounded first by the class constant and then by
        // the geometry's own lead_line_num, so the smaller of the two is the real upper limit.
        case 22: // 引出線
          if (lead_line_no < 1 || lead_line_no > SEGTYPE_OTHER_DRAW)throw SxException.createException(3);
          // If the geometry is not a SxGeomLabel, the cast yields null and reading lead_line_num
          // throws; the catch turns this into code 3.
          SxGeomLabel gl = (getGeom() as SxGeomLabel);
          if (lead_line_no < 0 || lead_line_no > gl.lead_line_num)
            throw SxException.createException(3);
          break;
        // Balloons use the same two-step bound, against SxGeomBalloon.lead_line_num.
        case SEGTYPE_BALL:  // バルーン
          if (lead_line_no < 1 || lead_line_no > SEGTYPE_OTHER_DRAW)throw SxException.createException(3);
          SxGeomBalloon gb = (getGeom() as SxGeomBalloon);
          if (lead_line_no < 0 || lead_line_no > gb.lead_line_num)
            throw SxException.createException(3);
          break;
        case 43:  // 溶接記号
          if (lead_line_no < 1 || lead_line_no > SEGTYPE_OTHER_DRAW)throw SxException.createException(3);
          SxGeom weld_geom = this.getGeom();
          // The geometry must report type 555 before the cast to SxGeomWeld; any other value gives
          // code 18.
          if(weld_geom.type != 555)throw SxException.createException(18);
          if (lead_line_no < 0 || lead_line_no > (weld_geom as SxGeomWeld).lead_line_num)
            throw SxException.createException(3);
          break;
        case 45:  // 幾何公差記号
          // For geometric tolerance symbols, lead_line_no may be 1 to 6, further capped by
          // lead_line_num.
          if (lead_line_no < 1 || lead_line_no > 6)throw SxException.createException(3);
          SxGeom tol_geom = this.getGeom();
          // The geometry must report type 557 before the cast to SxGeomTol, otherwise code 18.
          if (tol_geom.type != 557) throw SxException.createException(18);
          if (lead_line_no < 0 || lead_line_no > (tol_geom as SxGeomTol).lead_line_num)
            throw SxException.createException(3);
          // lead_line_no is used 1-based into lead_line, and a line flagged is_datum is refused
          // with code 18, so only lines on the tolerance side can change.
          if ((tol_geom as SxGeomTol).lead_line[lead_line_no - 1].is_datum)
            throw SxException.createException(18); // データム側の引出線は対象外 公差側の適用引出線のみ対象
          break;
        case 15:
        case 24:
        case 25:
        case 26:
        case 27:
        case 29:
        // These dimension types skip every lead-line check, yet lead_line_no is still sent
        // unchanged as .LEADNO.
        case 44: // 3D 寸法寸法　端末[PLAC]を指定可能
          break;
        default:
          throw SxException.createException(18);
      }

      //----------------------------------
      cbuf[cbufno++]  = ";JVEDIM";
      
      // .KIND 1 is used here, while setAdditionalLineVisible drives the same ;JVEDIM command with
      // .KIND 2; MODE, TYPE and LEADNO carry which_arrow, arrow_type and lead_line_no.
      cbuf[cbufno++] = ".KIND 1";
      cbuf[cbufno++] = string.Format(CultureInfo.InvariantCulture, ".MODE {0}", which_arrow);
      cbuf[cbufno++] = string.Format(CultureInfo.InvariantCulture, ".TYPE {0}", arrow_type);
        cbuf[cbufno++] = string.Format(CultureInfo.InvariantCulture, ".LEADNO {0}", lead_line_no);
      cbuf[cbufno++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0} IDEND", id);
      cbuf[cbufno++]  = ";@JVEND";

      // The hidden state is read before exec and restored on the refreshed element afterwards, as
      // in setDimTextVisible.
      bool old_visi = getInf().visi;
      com.exec(cbuf, true);
      SxEntSeg[] gets;
      gets = com.getEntSegList();
      if(gets != null)
      {
        this.id = gets[0].id;
        this.prmno = gets[0].prmno;
        this.type = gets[0].type;
      }

      if(! old_visi)
        this.setVisible(false);
    }
    catch(SxException e){ SxException.writeLog(e); throw e; }
    catch (System.NullReferenceException){ throw SxException.createException(3); }
    catch(Exception e){ SxException.writeLog(e); throw e; }
  }
  //*********************************************
  /// <summary>
  /// テーブル図要素の端末マークや寸法線を変更する。
  /// [2011.12.12]
  /// </summary>
  /// <param name="seglist">　端末マーク変更の対象となる図形要素配列</param>
  /// <param name="arrow_type">端末マークの種別(0～3)</param>
  /// <returns>失敗した場合nullを返す。</returns>
  /// <exception cref="SxException">全自動で端末マークを変更できませんでした。</exception>
  /// <remarks>
  /// 図形要素1個の場合は処理されません。
  /// テーブル図要素以外及び、ビュアーでは使用できません。
  /// テーブル図要素の要素番号( seg.id )、属性番号( seg.prmno )、種類( seg.type )の何れかの情報が更新されます。
  /// 図面ファイル上限サイズを超える場合は処理されません。(実行前に1度SP1からSPまで切り替えてください。)
  /// </remarks>
  public static SxEntSeg[] editTerminalMarkAuto(SxEntSeg[] seglist, int arrow_type)
  {
    try
    {
      // The method is static, so no single element is refreshed; the result array replaces the
      // caller's list instead.
      if (SxSys.isViewer() == 1 && SxSys.check_viewer) throw SxException.createException(33);
      SxEntSeg[] retLocs = null;
      SxCom com = SxSys.getSxCom();
      // The buffer needs room for the header, the pick rows and three closing lines; ids are
      // packed up to five per row, so seglist.Length + 10 slots are enough for any list of two or
      // more.
      string[] cbuf = new string[seglist.Length + 10];
      int cbufno = 0;

      // arrow_type indexes this table, and the keyword it gives is appended to the header line;
      // for example, 2 selects BAR.
      string[] arrow_name = { "NMK", "SBAR", "BAR", "DOT" };

      // 端末マーク＆端末チェック
      if (arrow_type < 0 || arrow_type > 3) throw SxException.createException(3);

      //----------------------------------
      cbuf[cbufno] = ";DRFEDT;TMARK;TMDL;CHGAUT;";
      cbuf[cbufno] += arrow_name[arrow_type];
      cbufno++;

      // With two or more elements, the first id opens the ;@WINID line and the rest follow in
      // rows, a new row starting at i = 5, 10 and so on. For example, seven elements give the
      // WINID line, a row with ids 2 to 5, a row with ids 6 and 7, then IDEND.
      if (seglist.Length > 1)
      {
        cbuf[cbufno++] = string.Format(CultureInfo.InvariantCulture, ";@WINID ID {0}", seglist[0].id);
        for (int i = 1; i < seglist.Length; i++)
        {
          if (i % 5 == 0)
          {
            cbufno++;
            cbuf[cbufno] = "";
          }
          // The first id of a row is appended to a slot that is still null or was just set to
          // empty; C# string concatenation treats null as empty.
          cbuf[cbufno] += string.Format(CultureInfo.InvariantCulture, "{0} ", seglist[i].id);
        }
        cbufno++;
        cbuf[cbufno++] = " IDEND";
      }
      else {
          // A list of one element is not processed: a one-slot copy of the input is returned and
          // no command is run.
          retLocs = new SxEntSeg[1];
          seglist.CopyTo(retLocs,0);
          return retLocs;
      }

      cbuf[cbufno++] = "@GO";
      cbuf[cbufno++] = ";@JVEND";

      try
      {
          com.exec(cbuf, true);
      } catch (SxException e)
      {
          // Only a failure whose ircode[1] is 200 is absorbed, and it returns a copy of the whole
          // input list; any other command failure propagates through the outer catch.
          if (e.ircode[1] != 200)
          {
              throw e;
          }
          retLocs = new SxEntSeg[seglist.Length];
          seglist.CopyTo(retLocs,0);
          return retLocs;
      }

      SxEntSeg[] gets;
      gets = com.getEntSegList();

      // The result joins the elements reported by the command with the input elements that
      // SxEnt.isValid returns; when both are empty, the method returns null.
      List<SxEntSeg> seglist2 = new List<SxEntSeg>();
      if (gets != null)
      {
          for (int k = 0; k < gets.Length; k++)
          {
              seglist2.Add(gets[k]);
          }
      }

      SxEnt[] ents = SxEnt.isValid(seglist);
      if (ents != null)
      {
          for (int k = 0; k < ents.Length; k++)
          {
              seglist2.Add((SxEntSeg)ents[k]);
          }
      }

      if (seglist2.Count > 0)
      {
          retLocs = seglist2.ToArray();
      }

      return retLocs;
    }
    catch(SxException e){ SxException.writeLog(e); throw e; }
    catch (System.NullReferenceException){ throw SxException.createException(3); }
    catch(Exception e){ SxException.writeLog(e); throw e; }
  }
  //*********************************************
  /// <summary>
  /// 端末マークのサイズの変更。
  /// [2010.07.28]
  /// </summary>
  /// <param name="arrow_width">矢印の幅</param>
  /// <param name="arrow_ang">矢印の開き角度(度)</param>
  /// <param name="dot_diam">矢印点の直径</param>
  /// <exception cref="SxException">指定された図形要素の端末マークのサイズ変更に失敗しました。</exception>
  /// <remarks>
  /// 角度指定端末マークの角度指定には対応していません。
  /// 引出線の場合はtype:15、寸法線、平行寸法線、２点寸法線、角度寸法線、円弧寸法線、キャップ付きの場合は type:25、寸法補助線の場合はtype:29、
  /// 寸法補助記号(φなど)付き寸法・平行寸法・角度寸法は type:15、一般線の端末・寸法補助線の端末・中心から半径寸法・角度寸法(直線に沿って測定する)は type:24、　
  /// 2点寸法・円弧長さ・角度寸法(3点を通る円弧に沿って測定する)は type:27、半径・直径寸法は type:26、
  /// 角度寸法・面取り寸法・多方向寸法(汎用公差用)は type:28、溶接記号なら type:43、
  /// 幾何公差記号なら type:45 の場合のみ指定可能。
  /// ビュアーでは使用できません。
  /// 図形要素の要素番号( seg.id )、属性番号( seg.prmno )、種類( seg.type )の何れかの情報が更新されます。
  /// </remarks>
  public void editTerminalMarkSize(double arrow_width, double arrow_ang, double dot_diam)
  {
    // Unlike editTerminalMark, this method checks no element type; width, angle and dot diameter
    // are sent exactly as given.
    try
    {
      if(SxSys.isViewer() == 1 && SxSys.check_viewer) throw SxException.createException(33);
      SxCom com = SxSys.getSxCom();
      string[] cbuf = new string[20];
      int cbufno = 0;

      //----------------------------------
      cbuf[cbufno++]  = ";CHGATR;SUNPO;TSN;CALL";
      
      // Values are formatted with the invariant culture, as elsewhere in these scripts.
      cbuf[cbufno++] = string.Format(CultureInfo.InvariantCulture, ".FOR1 {0}  .FOR2 {1} .FOR3 {2}", arrow_width, arrow_ang, dot_diam);
      // The element is picked by its current id; after exec, this object adopts the first returned
      // element's numbers.
      cbuf[cbufno++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0} IDEND @GO", id);
      cbuf[cbufno++]  = ";@JVEND";

      // The visibility is saved before exec and restored afterwards only when it was hidden.
      bool old_visi = getInf().visi;

      com.exec(cbuf, true);
      SxEntSeg[] gets;
      gets = com.getEntSegList();
      if(gets != null)
      {
        this.id = gets[0].id;
        this.prmno = gets[0].prmno;
        this.type = gets[0].type;
      }

      if(! old_visi)
        this.setVisible(false);
    }
    catch(SxException e){ SxException.writeLog(e); throw e; }
    catch (System.NullReferenceException){ throw SxException.createException(3); }
    catch(Exception e){ SxException.writeLog(e); throw e; }
  }
  //*********************************************
  /// <summary>
  /// 付属線の傾き角を指定した角度に設定を変更する。
  /// [2011.02.01]
  /// </summary>
  /// <param name="tilt">傾き角(-90・午・90)</param>
  /// <exception cref="SxException">指定された図形要素の端付属線傾き角の変更に失敗しました。</exception>
  /// <remarks>
  /// 対象は付属線補助属性を持っているもののみ。
  /// 引出線の場合はtype:15、寸法線、平行寸法線、２点寸法線、角度寸法線、円弧寸法線、キャップ付きの場合は type:25、寸法補助線の場合はtype:29、
  /// 寸法補助記号(φなど)付き寸法・平行寸法・角度寸法は type:15、一般線の端末・寸法補助線の端末・角度寸法(直線に沿って測定する)は type:24、　
  /// 2点寸法・円弧長さ・角度寸法(3点を通る円弧に沿って測定する)は type:27、半径・直径寸法は type:26、
  /// 角度寸法・面取り寸法・多方向寸法(汎用公差用)は type:28、溶接記号の場合 type:43、幾何公差記号の場合 type:45 の場合のみ指定可能。
  /// ビュアーでは使用できません。
  /// 図形要素の要素番号( seg.id )、属性番号( seg.prmno )、種類( seg.type )の何れかの情報が更新されます。
  /// </remarks>
  public void editAdditionalLineTilt(double tilt)
  {
    try
    {
      if(SxSys.isViewer() == 1 && SxSys.check_viewer) throw SxException.createException(33);
      SxCom com = SxSys.getSxCom();
      string[] cbuf = new string[20];
      int cbufno = 0;

      // Only SEGTYPE_DLIN elements are accepted, and the switch also writes the command line;
      // other types give code 18 before any option is added. tilt is not range-checked here.
      switch (type)
      {
        case SEGTYPE_DLIN: cbuf[cbufno++] = ";CHGDM2;SUBLIN;DACH"; break;
        default: throw SxException.createException(18);
      }
      //----------------------------------
      
      cbuf[cbufno++] = string.Format(CultureInfo.InvariantCulture, ".ANG1 {0} ", tilt);
      // The pick follows the .ANG1 option line, and this method sends no @GO.
      cbuf[cbufno++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0} IDEND", id);
      cbuf[cbufno++]  = ";@JVEND";

      // The hidden state is kept across the edit, as in the other single-element methods.
      bool old_visi = getInf().visi;

      com.exec(cbuf, true);
      SxEntSeg[] gets;
      gets = com.getEntSegList();
      if(gets != null)
      {
        this.id = gets[0].id;
        this.prmno = gets[0].prmno;
        this.type = gets[0].type;
      }

      if(! old_visi)
        this.setVisible(false);
    }
    catch(SxException e){ SxException.writeLog(e); throw e; }
    catch (System.NullReferenceException){ throw SxException.createException(3); }
    catch(Exception e){ SxException.writeLog(e); throw e; }
  }
  //*********************************************
  /// <summary>
  /// 重複する補助線を削除して整理する。
  /// [2010.07.28]
  /// </summary>
  /// <param name="seglist">補助線配列</param>
  /// <exception cref="SxException">補助線の重複削除に失敗しました。</exception>
  /// <remarks>
  /// ビュアーでは使用できません。
  /// 図形要素の要素番号( seg.id )、属性番号( seg.prmno )、種類( seg.type )の何れかの情報が更新されます。
  /// </remarks>
  public static void delDupAdditionalLine(SxEntSeg[] seglist)
  {
    try
    {
      if(SxSys.isViewer() == 1 && SxSys.check_viewer) throw SxException.createException(33);
      SxCom com = SxSys.getSxCom();
      // Every element in the list is cleaned in one script under a single ;@WINID pick; no element
      // object is refreshed afterwards.
      string[] cbuf = new string[seglist.Length + 20];
      int cbufno = 0;

      //----------------------------------
      cbuf[cbufno++]  = ";CHGDM2;SUBLIN;ASIN";
      
      if(seglist != null)
      {
        // The ids are packed five per row in the same way as in editTerminalMarkAuto.
        cbuf[cbufno++] = string.Format(CultureInfo.InvariantCulture, ";@WINID ID {0}", seglist[0].id);
        for(int i = 1;i<seglist.Length;i++)
        {
          if(i % 5 == 0)
          {
            cbufno++;
            cbuf[cbufno] = "";
          }
          cbuf[cbufno] += string.Format(CultureInfo.InvariantCulture, "{0} ", seglist[i].id);
        }
        cbufno++;
        cbuf[cbufno++] = " IDEND";
      }

      //----------------------------------
      cbuf[cbufno++] = "@GO";
      cbuf[cbufno++]  = ";@JVEND";

      com.exec(cbuf, true);
    }
    catch(SxException e){ SxException.writeLog(e); throw e; }
    catch (System.NullReferenceException){ throw SxException.createException(3); }
    catch(Exception e){ SxException.writeLog(e); throw e; }
  }
  //*********************************************
  /// <summary>
  /// 補助線の本数と表示・非表示を設定する。
  /// [2010.02.30]
  /// </summary>
  /// <param name="which_line">補助線の選択(_1～3)</param>
  /// <param name="disp">補助線表示・非表示</param>
  /// <exception cref="SxException">補助線の本数変更に失敗しました。</exception>
  /// <remarks>
  /// 寸法線・3D寸法線・平行寸法線・2点寸法線・一般線・寸法補助線のみ指定可能。
  /// ビュアーでは使用できません。
  /// 図形要素の要素番号( seg.id )、属性番号( seg.prmno )、種類( seg.type )の何れかの情報が更新されます。
  /// </remarks>
  public void setAdditionalLineVisible(int which_line , bool disp)
  {
    try
    {
      if(SxSys.isViewer() == 1 && SxSys.check_viewer) throw SxException.createException(33);
      SxCom com = SxSys.getSxCom();
      string[] cbuf = new string[20];
      int cbufno = 0;
      // which_line must be 1 to 3, otherwise code 3.
      if (which_line < 1 || which_line > 3) throw SxException.createException(3);

      // Only types 24, 25, 26, 27 and 29 are accepted; unlike editTerminalMark, type 15 and
      // lead-line elements give code 18.
      switch (type)
      {
        case 24:
        case 25:
        case 26:
        case 27:
        case 29: break;
        default:
          throw SxException.createException(18);
      }

      //----------------------------------
      cbuf[cbufno++] = ";JVEDIM";
      
      cbuf[cbufno++] = ".KIND 2";
      cbuf[cbufno++] = string.Format(CultureInfo.InvariantCulture, ".MODE {0}", which_line);
      // disp is sent as .TYPE 1 to show the line and 2 to hide it.
      cbuf[cbufno++] = string.Format(CultureInfo.InvariantCulture, ".TYPE {0}", disp ? 1 : 2);
      cbuf[cbufno++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0} IDEND", id);
      cbuf[cbufno++]  = ";@JVEND";

      // The element's hidden state is restored after the edit, independently of the line's display
      // flag set here.
      bool old_visi = getInf().visi;

      com.exec(cbuf, true);
      SxEntSeg[] gets;
      gets = com.getEntSegList();
      if(gets != null)
      {
        this.id = gets[0].id;
        this.prmno = gets[0].prmno;
        this.type = gets[0].type;
      }

      if(! old_visi)
        this.setVisible(false);
    }
    catch(SxException e){ SxException.writeLog(e); throw e; }
    catch (System.NullReferenceException){ throw SxException.createException(3); }
    catch(Exception e){ SxException.writeLog(e); throw e; }
  }
  //*********************************************
  /// <summary>
  /// バルーンの直径を変更する。(ｽﾀｲﾙ指定 balloon_name = "END")
  /// [2010.07.28]
  /// </summary>
  /// <param name="diameter">直径</param>
  /// <exception cref="SxException">バルーンの直径変更に失敗しました。</exception>
  /// <remarks>バルーンのみ有効。ビュアーでは使用できません。
  /// 図形要素の要素番号( seg.id )、属性番号( seg.prmno )、種類( seg.type )の何れかの情報が更新されます。
  /// </remarks>
  public void editBalloonDiameter(double diameter)
  {
    try
    {
      if(SxSys.isViewer() == 1 && SxSys.check_viewer) throw SxException.createException(33);
      SxCom com = SxSys.getSxCom();
      string[] cbuf = new string[20];
      int cbufno = 0;

      //----------------------------------
      if(type != SEGTYPE_BALL)throw SxException.createException(18);

      cbuf[cbufno++]  = ";BALOON;BAL;ESIZ";
      
      cbuf[cbufno++] = string.Format(CultureInfo.InvariantCulture, ".BDIA {0} ", diameter);
      cbuf[cbufno++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0} IDEND @GO", id);
      cbuf[cbufno++]  = ";@JVEND";

      // The visibility is saved before exec and restored after the refresh only when the balloon
      // was hidden.
      bool old_visi = getInf().visi;

      com.exec(cbuf, true);
      SxEntSeg[] gets;
      gets = com.getEntSegList();
      if(gets != null)
      {
        this.id = gets[0].id;
        this.prmno = gets[0].prmno;
        this.type = gets[0].type;
      }

      if(! old_visi)this.setVisible(false);
    }
    catch(SxException e){ SxException.writeLog(e); throw e; }
    catch (System.NullReferenceException){ throw SxException.createException(3); }
    catch(Exception e){ SxException.writeLog(e); throw e; }
  }
  //*********************************************
  /// <summary>
  /// 寸法の文字のサイズを変更する。
  /// [2010.07.28]
  /// </summary>
  /// <param name="height">文字の高さ</param>
  /// <param name="width_ratio">文字の幅の比</param>
  /// <param name="space_ratio">文字の間隔の比</param>
  /// <param name="dimtol_ratio1">公差の文字の高さの比</param>
  /// <param name="dimtol_ratio2">公差の文字のまわりの比</param>
  /// <param name="tol_space">公差の文字のスペース</param>
  /// <param name="tilt">寸法値の角度(度)</param>
  /// <exception cref="SxException">指定された図形要素の文字サイズ変更に失敗しました。</exception>
  /// <remarks>
  /// 寸法要素以外指定不可。
  /// ビュアーでは使用できません。
  /// 図形要素の要素番号( seg.id )、属性番号( seg.prmno )、種類( seg.type )の何れかの情報が更新されます。
  /// </remarks>
  public void setDimTextSize(double height, double width_ratio, double space_ratio, double dimtol_ratio1, double dimtol_ratio2, double tol_space, int tilt)
  {
    try
    {
      if(SxSys.isViewer() == 1 && SxSys.check_viewer) throw SxException.createException(33);
      SxCom com = SxSys.getSxCom();
      string[] cbuf = new string[20];
      int cbufno = 0;

      //----------------------------------
      cbuf[cbufno++]  = ";CHGATR;MOJI;CTST;TALL";
      
      // All seven values share one option line in the invariant culture, and tilt is an int, so it
      // is written without decimals.
      cbuf[cbufno++] = string.Format(
        CultureInfo.InvariantCulture, ".DHT {0} .DWD {1} .DDS {2} .DKS {3} .DSC {4} .TST {5} .ANG1 {6}  ",
        height, width_ratio, space_ratio, dimtol_ratio1, dimtol_ratio2, tol_space, tilt);
      // The pick and @GO are sent on one line after the options.
      cbuf[cbufno++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0} IDEND @GO", id);
      cbuf[cbufno++]  = ";@JVEND";

      // The hidden state is kept across the size change, as in the other edits.
      bool old_visi = getInf().visi;

      com.exec(cbuf, true);
      SxEntSeg[] gets;
      gets = com.getEntSegList();
      if(gets != null)
      {
        this.id = gets[0].id;
        this.prmno = gets[0].prmno;
        this.type = gets[0].type;
      }

      if(! old_visi)
        this.setVisible(false);
    }
    catch(SxException e){ SxException.writeLog(e); throw e; }
    catch (System.NullReferenceException){ throw SxException.createException(3); }
    catch(Exception e){ SxException.writeLog(e); throw e; }
  }
  //*********************************************
  /// <summary>
  /// 文字のフォントを変更する。
  /// [2010.07.28]
  /// </summary>
  /// <param name="font_name">フォント名</param>
  /// <exception cref="SxException">指定した図形要素の文字フォント変更に失敗しました。</exception>
  /// <remarks>
  /// 文字列・寸法指定文字・交差要素の補助線の文字のみ可能。
  /// フォント変更では、本来2バイト文字は2バイト用のフォントへ変更しますが、
  /// ここでは文字列の判断処理を行いませんので、単なる文字変更として扱っていることにご注意下さい。
  /// 半角文字へ全角文字フォント・若しくは全角文字へ半角フォントの場合はフォントも適したものを指定して下さい。
  /// ビュアーでは使用できません。
  /// 図形要素の要素番号( seg.id )、属性番号( seg.prmno )、種類( seg.type )の何れかの情報が更新されます。
  /// </remarks>
  public void setDimTextFont(string font_name)
  {
    try
    {
      if(SxSys.isViewer() == 1 && SxSys.check_viewer) throw SxException.createException(33);
      SxCom com = SxSys.getSxCom();
      string[] cbuf = new string[20];

      // Any name other than the two stroke spellings is mapped through SxSys.getlocalFont, and a
      // null result gives code 3.
      if(font_name != "ストローク" && font_name != "Stroke")
      {
        font_name = SxSys.getlocalFont(font_name);
        if(font_name == null)
          throw SxException.createException(3);
      }
      // The English stroke name is sent with four trailing spaces appended, while the Japanese
      // spelling is sent as it is.
      if(font_name == "Stroke")
        font_name += "    ";
      //----------------------------------
      cbuf[0]  = ";CHGATR;MOJI;CTST;TFNT";
      
      // Here the pick comes before the ..CHGFNT line that names the font, followed by a ':' line,
      // whereas the other edits put their options before the pick.
      cbuf[1] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0} IDEND @GO", id);
      cbuf[2] = string.Format(CultureInfo.InvariantCulture, "..CHGFNT /{0}/", font_name);
      cbuf[3]  = ":";
      cbuf[4]  = ";@JVEND";

      // The hidden state is restored after the font change when needed.
      bool old_visi = getInf().visi;

      com.exec(cbuf, true);
      SxEntSeg[] gets;
      gets = com.getEntSegList();
      if(gets != null)
      {
        this.id = gets[0].id;
        this.prmno = gets[0].prmno;
        this.type = gets[0].type;
      }

      if(! old_visi)
        this.setVisible(false);
    }
    catch(SxException e){ SxException.writeLog(e); throw e; }
    catch (System.NullReferenceException){ throw SxException.createException(3); }
    catch(Exception e){ SxException.writeLog(e); throw e; }
  }
  //*********************************************
  /// <summary>
  /// 当該部品中の図形要素の寸法文字の属性を全て揃える。
  /// [2010.07.28]
  /// </summary>
  /// <param name="ttype">可視状態の情報種別(TBL1～3表示タイプ1～3のみ)
  /// <seealso cref="prmUvis"/>
  /// </param>
  /// <exception cref="SxException">当該部品中の図形要素の寸法文字属性の反映に失敗しました。</exception>
  /// <remarks>
  /// 部品属性として反映されます。
  /// ビュアーでは使用できません。
  /// 図形要素の要素番号( seg.id )、属性番号( seg.prmno )、種類( seg.type )の何れかの情報が更新されます。
  /// </remarks>
  public static void setPresentAttrib(SxEntSeg[] seglist, int ttype)
  {
    try
    {
      if(SxSys.isViewer() == 1 && SxSys.check_viewer) throw SxException.createException(33);
      SxCom com = SxSys.getSxCom();
      string[] cbuf = new string[seglist.Length + 20];
      int cbufno = 0;

      //----------------------------------
      cbuf[cbufno] = ";CDMLOC;AATR";
      // ttype 1 to 3 appends ;TBL1 to ;TBL3 and 4 appends ;TBLD to the header line, which only
      // then is counted by cbufno++; any other value gives code 3.
      switch(ttype)
      {
      case 4:	// ﾃｰﾌﾞﾙ　非表示
        cbuf[cbufno++] += ";TBLD";
        break;
      case 1:	// 情報型式1
        cbuf[cbufno++] += ";TBL1";
        break;
      case 2:	// 情報型式2
        cbuf[cbufno++] += ";TBL2";
        break;
      case 3:	// 情報型式3
        cbuf[cbufno++] += ";TBL3";
        break;
      default:
        throw SxException.createException(3);
      }

      if(seglist != null)
      {
        // The ids are packed into one pick block, five per row after the first, as in the other
        // list methods.
        cbuf[cbufno++] = string.Format(CultureInfo.InvariantCulture, ";@WINID ID {0}", seglist[0].id);
        for(int i = 1;i<seglist.Length;i++)
        {
          if(i % 5 == 0)
          {
            cbufno++;
            cbuf[cbufno] = "";
          }
          cbuf[cbufno] += string.Format(CultureInfo.InvariantCulture, "{0} ", seglist[i].id);
        }
        cbufno++;
        cbuf[cbufno++] = " IDEND";
      }

      //----------------------------------
      cbuf[cbufno++] = "@GO";
      cbuf[cbufno++]  = ";@JVEND";

      // The command runs once for the whole list; each element's new numbers are left in the
      // command's result list.
      com.exec(cbuf, true);
    }
    catch(SxException e){ SxException.writeLog(e); throw e; }
    catch (System.NullReferenceException){ throw SxException.createException(3); }
    catch(Exception e){ SxException.writeLog(e); throw e; }
  }
  //*********************************************
  /// <summary>
  /// 当該部品中の図形要素の寸法文字の属性を反映する。
  /// [2010.07.28]
  /// </summary>
  /// <param name="ttype">可視状態の情報種別(TBL1～3表示タイプ1～3の何れか)
  /// <seealso cref="prmUvis"/>
  /// </param>
  /// <exception cref="SxException">対象寸法値属性値の反映処理に失敗しました。</exception>
  /// <remarks>
  /// 部品属性として反映されます。
  /// ビュアーでは使用できません。
  /// 図形要素の要素番号( seg.id )、属性番号( seg.prmno )、種類( seg.type )の何れかの情報が更新されます。
  /// </remarks>
  public void setPresentAttrib(int ttype)
  {
    // The instance form wraps this element in a one-element list, runs the static version, then
    // reads the command's result list to refresh id, prmno and type. It has no try block of its
    // own, so its viewer check throws without logging.
    if(SxSys.isViewer() == 1 && SxSys.check_viewer) throw SxException.createException(33);
    SxEntSeg[] list = new SxEntSeg[1];
    list[0] = this;
    setPresentAttrib(list, ttype);
    list = SxSys.getSxCom().getEntSegList();
    if(list != null)
    {
      this.id = list[0].id;
      this.prmno = list[0].prmno;
      this.type = list[0].type;
    }
  }
  //*********************************************
  /// <summary>
  /// 当該部品中の図形要素のスケールを揃える。
  /// [2010.07.28]
  /// </summary>
  /// <exception cref="SxException">当該部品中の図形要素のスケールの反映に失敗しました。</exception>
  /// <remarks>
  /// 部品属性として反映されます。
  /// ビュアーでは使用できません。
  /// 図形要素の要素番号( seg.id )、属性番号( seg.prmno )、種類( seg.type )の何れかの情報が更新されます。
  /// </remarks>
  public static void setPresentScale(SxEntSeg[] seglist)
  {
    try
    {
      // Same pattern as setPresentAttrib, but with ;CDMLOC;ASIZ and no option line.
      if(SxSys.isViewer() == 1 && SxSys.check_viewer) throw SxException.createException(33);
      SxCom com = SxSys.getSxCom();
      string[] cbuf = new string[seglist.Length + 20];
      int cbufno = 0;

      //----------------------------------
      cbuf[cbufno++] = ";CDMLOC;ASIZ";
      
      if(seglist != null)
      {
        // The ids are packed into one pick block, as in the other list methods.
        cbuf[cbufno++] = string.Format(CultureInfo.InvariantCulture, ";@WINID ID {0}", seglist[0].id);
        for(int i = 1;i<seglist.Length;i++)
        {
          if(i % 5 == 0)
          {
            cbufno++;
            cbuf[cbufno] = "";
          }
          cbuf[cbufno] += string.Format(CultureInfo.InvariantCulture, "{0} ", seglist[i].id);
        }
        cbufno++;
        cbuf[cbufno++] = " IDEND";
      }

      //----------------------------------
      cbuf[cbufno++] = "@GO";
      cbuf[cbufno++]  = ";@JVEND";

      com.exec(cbuf, true);
    }
    catch(SxException e){ SxException.writeLog(e); throw e; }
    catch (System.NullReferenceException){ throw SxException.createException(3); }
    catch(Exception e){ SxException.writeLog(e); throw e; }
  }
    /// <summary>
    /// Wraps this element in a one-element list, runs the static setPresentScale, then adopts the
    /// first returned element's numbers; like setPresentAttrib(int), it has no try block of its
    /// own.
    /// </summary>
    public void setPresentScale()
    {
        if (SxSys.isViewer() == 1 && SxSys.check_viewer) throw SxException.createException(33);
        SxEntSeg[] list = new SxEntSeg[1];
        list[0] = this;
        setPresentScale(list);
        list = SxSys.getSxCom().getEntSegList();
        if (list != null)
        {
            this.id = list[0].id;
            this.prmno = list[0].prmno;
            this.type = list[0].type;
        }
    }
  //*********************************************
}
//*********************************************
/// <summary>
/// ３次元CSGソリッド面原素での分類種別を識別します。
/// </summary>
class SxEntx
{
  /// <summary>線属性要素番号</summary>
  public int prmno;
  /// <summary>面要素番号</summary>
  public int faceno;
  /// <summary>辺要素番号</summary>
  public int edgeno;
  /// <summary>CSGﾍﾟｰｽﾄの種別要素番号</summary>
  public int csgsol;
  //*********************************************
  internal SxEntx()
  {
    // The default constructor starts all four numbers at zero.
    prmno = 0;
    faceno = 0;
    edgeno = 0;
    csgsol = 0;
  }
  internal SxEntx(SxEntx entx)
  {
    // The copy constructor takes all four numbers from entx, so a null entx throws.
    prmno = entx.prmno;
    faceno = entx.faceno;
    edgeno = entx.edgeno;
    csgsol = entx.csgsol;
  }
}
}

#pragma warning restore 1591
