/*
 * Builds labels, balloons, view-direction marks, cut lines, symbols and arrows as drawing
 * entities. Each method fills a string array with a command script, passes it to the SxCom object
 * from SxSys.getSxCom, and returns what that object reports from getEnt, cast to SxEntSeg. Every
 * script opens with a semicolon-prefixed header and ends with ;@JVEND. Between them come @POS @HIT
 * coordinate lines written to eight decimals in the invariant culture, and slash-delimited
 * parameter lines. The non-markup public creators refuse to run when SxSys.isViewer() is 1 while
 * the shared SxSys.check_viewer flag is true; the markup variants require viewer mode, clear that
 * flag, delegate, and restore it in finally. Every method logs and rethrows SxException and other
 * exceptions, and turns a NullReferenceException into exception 3.
 */
using System;


using sxnet;
using System.Globalization;



///@file



namespace sxnet{
  public partial class SxEntSeg:SxEnt{



    /**

     *	@~english

     *	@brief Function for creating a label

     *	2 points, character information, text type, line and arrow type are specified

     *	@param pnt1 label extension line point

     *	@param pnt2 label hitting point

     *	@param pnt3 Label character information output center position

     *	@param cinf label character string

     *	@param ttype text type

     *	@param verline Vertical line specification flag

     * @param underline underline specification flag

     * @param arrowtyp arrow type

     *	@return        Segment pointer of created label

     *	@exception SxException Exception

     *	@~japanese

     *	@brief ラベルを生成する関数

     *	２点、文字情報、線種、矢印種類を指定する

	 *	@param pnt1 ラベル引出し線点

	 *	@param pnt2 ラベルヒット点

     *	@param pnt3 ラベル文字情報出力中心位置

     *	@param cinf ラベル文字文字

	 *	@param ttype テキスト型

     *	@param verline 縦線指定フラグ

	 *	@param underline 下線指定フラグ

	 *	@param arrowtyp 矢印種類

     *	@return        作成されたラベルのセグメントポインタ

	 *	@exception SxException 例外



     */ 

    public static SxEntSeg createNote(

      SxPos pnt1,

      SxPos pnt2,

      SxPos pnt3,

      string[] cinf,

      int ttype,

      bool verline,

      bool underline,

      int arrowtyp

      ){

      try{

        // In viewer mode (isViewer() returns 1), creation is refused with exception 33 unless the
        // shared check_viewer flag has been cleared first, which the markup wrappers below do
        // before calling in.
        if(SxSys.isViewer()==1 && SxSys.check_viewer ==true)
        {
        throw  SxException.createException(33);
        }


        // Capacity 100 exceeds the longest script built here: 13 fixed lines before the text, up
        // to 20 STRI lines, then TATEFL, SITAFL and the end marker, 36 in all.
        string[] str=new string[100]; //(ユーザ計算用)

        SxCom com=SxSys.getSxCom();

        int i=0;

        // Arrow-type codes indexed by arrowtyp 0 to 3; out-of-range values fall back to index 2
        // below.
        string[] cverline={"NMK","SBAR","BAR","DOT"};

        //文字種類名称

        string[] cttype={"","TBL1","TBL2","TBL3","TBLD"};

        SxPos tpos=new SxPos(pnt2.x ,pnt2.y ,pnt2.z);



        int cnt=0;



        SxSys.clear_str(str);

        //文字種類設定

        if(ttype <=0 ||ttype >= cttype.Length)

        {

          // Index 0 of cttype is an empty name and is never used, because ttype 0 or below, or 5
          // and above, is replaced by 4; ttype=0 and ttype=7 both emit TBLD.
          ttype=4;  //斜め

        }

        if(arrowtyp < 0 || arrowtyp >= cverline.Length)

        {

          // arrowtyp -1 or 4 becomes 2, so the header carries BAR.
          arrowtyp=2;//矢印

        }



        //情報の数を検索

        for(int j=0 ; j < cinf.Length;j++ )

        {

          // Counting stops at the first null or empty entry, so later lines are dropped:
          // {"A","","B"} gives cnt 1. A null cinf array throws on cinf.Length and is reported as
          // error 3.
          if(cinf[j]==null||cinf[j]=="")break;

          // Only counted lines are length-checked; one line over 80 characters aborts the whole
          // call with exception 26 before anything is executed.
          if(cinf[j].Length > 80){

            //80文字を越えている

            throw SxException.createException(26);

          }

          else{

            cnt++;

            // At most 20 lines are used; entries past the twentieth are neither checked nor
            // emitted.
            if(cnt==20)break;

          }

        }

        // An array whose first entry is null or empty yields no lines and is rejected with error
        // 3.
        if(cnt==0)throw SxException.createException(3);



        // The header carries the text-type and arrow-type names, and uses OPT where the angle
        // overloads use FIX; for ttype 1 and arrowtyp 0 it reads ;LABEL;CRT;OPT;TBL1;NMK;@IOFF
        // PLBL.
        str[i++]=String.Format(CultureInfo.InvariantCulture, ";LABEL;CRT;OPT;{0};{1};@IOFF PLBL",

          cttype[ttype],cverline[arrowtyp]);



        // Coordinates use eight decimals in the invariant culture, so 1.5 is written 1.50000000 on
        // any locale. pnt1 and pnt2 come before @GO and pnt3 after it.
        str[i++]=String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",

          pnt1.x,pnt1.y,pnt1.z);

        str[i++]=String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",

          pnt2.x,pnt2.y,pnt2.z);

        str[i++]=String.Format(CultureInfo.InvariantCulture, "@GO");

        str[i++]=String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",

          pnt3.x,pnt3.y,pnt3.z);

        str[i++]="..CODFLG /1/";

        // NUMLIN and FNTNUM both carry the line count; for three lines NUMLIN reads ..NUMLIN
        // /3LIN/.
        str[i++]=String.Format(CultureInfo.InvariantCulture, "..NUMLIN /{0:D}LIN/",cnt);//行数

        str[i++]=String.Format(CultureInfo.InvariantCulture, "..FNTNUM /{0:D}/",cnt);//行数

        // Without a font name, FNTTYP is 0, FNTNAM is OFF and italic and bold are 0; the font
        // overloads write FNTTYP 1 and the resolved font name instead.
        str[i++]=String.Format(CultureInfo.InvariantCulture, "..FNTTYP /{0:D}/",0);//半角

        str[i++]=String.Format(CultureInfo.InvariantCulture, "..FNTNAM /{0}/","OFF");

        str[i++]=String.Format(CultureInfo.InvariantCulture, "..FNTITL /{0:D}/",0);//天ー空側

        str[i++]=String.Format(CultureInfo.InvariantCulture, "..FNTBLD /{0:D}/",0);//天ー空側

        str[i++]=String.Format(CultureInfo.InvariantCulture, "..FNTHIT /{0:D}/",4);//「地」



        //情報を取り込み

        for(int j=0;j<cnt;j++){

          // Text lines are numbered with two digits, STRI01 up to at most STRI20. Each text goes
          // through SxSys.StringToBase64String rather than the slash doubling used for balloon
          // text.
          str[i++]=String.Format(CultureInfo.InvariantCulture, "..STRI{0:D2} /{1}/", (j+1),SxSys.StringToBase64String(cinf[j]));

        }

        //縦線、下線

        str[i++]=String.Format(CultureInfo.InvariantCulture, "..TATEFL /{0:D}/",verline==true?1:0);

        // Each flag is written as 1 when true and 0 otherwise.
        str[i++]=String.Format(CultureInfo.InvariantCulture, "..SITAFL /{0:D}/",underline==true?1:0);



        str[i++]=";@JVEND";

        // Nothing is sent until every check above has passed; the whole script goes out in a
        // single exec call.
        com.exec(str,true);

        // If getEnt returns an object of another type, the cast throws InvalidCastException, which
        // the last catch logs and rethrows.
        return (SxEntSeg)com.getEnt();

      }

      catch(SxException ex){

        // Errors already in SxException form are logged and passed on as they are.
        SxException.writeLog(ex);

        throw ex;

      }

      catch(System.NullReferenceException){

        // A NullReferenceException, for example from a null point or a null cinf, is turned into
        // argument error 3 without being logged.
        throw SxException.createException(3);

      }

      catch(Exception ex){

        // Any other exception, including one from exec or from the cast, is logged and rethrown.
        SxException.writeLog(ex);

        throw ex;

      }

    }



    /**

     * @brief ラベル作成（回転角度指定）

		 * @param pnt1 ラベル引出し線点

		 * @param pnt2 ラベルヒット点

		 * @param pnt3 ラベル文字情報出力中心位置

		 * @param cinf ラベル文字文字列

		 * @param ttype テキスト型

		 * @param verline 縦線指定フラグ

		 * @param underline 下線指定フラグ

		 * @param arrowtyp 矢印種類

		 * @param angle   文字列回転角度(単位：Rad [0-2π) )

		 * @return        作成されたラベルのセグメントポインタ

		 * @exception SxException 例外

     *

     */ 

    public static SxEntSeg createNote(

      SxPos pnt1,

      SxPos pnt2,

      SxPos pnt3,

      string[] cinf,

      int ttype,

      bool verline,

      bool underline,

      int arrowtyp,

      double angle

      ){



      try{

        if(SxSys.isViewer() == 1 && SxSys.check_viewer == true)
        {
        throw  SxException.createException(33);
        }

        // The longest script here is the 36 lines of the basic overload plus the .ANG and colon
        // lines, 38 in all.
        string[] str=new string[100]; 

        SxCom com=SxSys.getSxCom();

        int i=0;

        string[] cverline={"NMK","SBAR","BAR","DOT"};

        //文字種類名称

        string[] cttype={"","TBL1","TBL2","TBL3","TBLD"};

        SxPos tpos=new SxPos(pnt2.x ,pnt2.y ,pnt2.z);



        int cnt=0;
        SxSys.clear_str(str);

        //文字種類設定

        if(ttype <=0 ||ttype >= cttype.Length)

        {

          ttype=4;  //斜め

        }

        if(arrowtyp < 0 || arrowtyp >= cverline.Length)

        {

          arrowtyp=2;//矢印

        }

        //回転角度読み込み

        if(angle<0)

        {

          // Only negative angles are rejected; there is no upper bound, so 7.0 radians passes this
          // check.
          throw SxException.createException(3);//3：引数不正

        }



        //情報の数を検索

        for(int j=0 ; j < cinf.Length;j++ )

        {

          // Same counting rules as the basic overload: stop at the first null or empty entry, cap
          // at 20 lines, reject any counted line over 80 characters.
          if(cinf[j]==null||cinf[j]=="")break;

          if(cinf[j].Length > 80)

          {

            //80文字を越えている

            throw SxException.createException(26);

          }

          else{

            cnt++;

            if(cnt==20)break;

          }

        }

        if(cnt==0)throw SxException.createException(3);//3：引数不正



        // The header uses FIX in place of OPT, and the angle follows at once as a .ANG line and a
        // lone colon line before the first point; for an angle of π/2 the line reads .ANG
        // 1.57079633.
        str[i++]=String.Format(CultureInfo.InvariantCulture, ";LABEL;CRT;FIX;{0};{1};@IOFF PLBL",

          cttype[ttype],cverline[arrowtyp]);

        //回転角度設定

        str[i++]=String.Format(CultureInfo.InvariantCulture, ".ANG {0:F8}",angle);

        str[i++]=":";



        str[i++]=String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",

          pnt1.x,pnt1.y,pnt1.z);

        str[i++]=String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",

          pnt2.x,pnt2.y,pnt2.z);

        str[i++]=String.Format(CultureInfo.InvariantCulture, "@GO");

        str[i++]=String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",

          pnt3.x,pnt3.y,pnt3.z);

        str[i++]="..CODFLG /1/";

        str[i++]=String.Format(CultureInfo.InvariantCulture, "..NUMLIN /{0:D}LIN/",cnt);//行数

        str[i++]=String.Format(CultureInfo.InvariantCulture, "..FNTNUM /{0:D}/",cnt);//行数

        str[i++]=String.Format(CultureInfo.InvariantCulture, "..FNTTYP /{0:D}/",0);//半角

        str[i++]=String.Format(CultureInfo.InvariantCulture, "..FNTNAM /{0}/","OFF");

        str[i++]=String.Format(CultureInfo.InvariantCulture, "..FNTITL /{0:D}/",0);//天ー空側

        str[i++]=String.Format(CultureInfo.InvariantCulture, "..FNTBLD /{0:D}/",0);//天ー空側

        str[i++]=String.Format(CultureInfo.InvariantCulture, "..FNTHIT /{0:D}/",4);//「地」



        //情報を取り込み

        for(int j=0;j<cnt;j++){

          str[i++]=String.Format(CultureInfo.InvariantCulture, "..STRI{0:D2} /{1}/", (j+1), SxSys.StringToBase64String(cinf[j]));

        }

        //縦線、下線

        str[i++]=String.Format(CultureInfo.InvariantCulture, "..TATEFL /{0:D}/",verline==true?1:0);

        str[i++]=String.Format(CultureInfo.InvariantCulture, "..SITAFL /{0:D}/",underline==true?1:0);



        str[i++]=";@JVEND";

        com.exec(str,true);

        return (SxEntSeg)com.getEnt();

      }

      catch(SxException ex){

        SxException.writeLog(ex);

        throw ex;

      }

      catch(System.NullReferenceException){

        throw SxException.createException(3);

      }

      catch(Exception ex){

        SxException.writeLog(ex);

        throw ex;

      }

    }



    /**

     * @brief ラベル作成（フォント名指定）

		 * @param pnt1 ラベル引出し線点

		 * @param pnt2 ラベルヒット点

		 * @param pnt3 ラベル文字情報出力中心位置

		 * @param cinf ラベル文字文字列

		 * @param ttype テキスト型

		 * @param verline 縦線指定フラグ

		 * @param underline 下線指定フラグ

		 * @param arrowtyp 矢印種類

		 * @param font_name フォント名指定

		 * @param bold 太字指定フラグ指定

		 * @param italic 斜字指定フラグ

		 * @return        作成されたラベルのセグメントポインタ

		 * @exception SxException 例外

     *

     */ 

    public static SxEntSeg createNote(

      SxPos pnt1,

      SxPos pnt2,

      SxPos pnt3,

      string[] cinf,

      int ttype,

      bool verline,

      bool underline,

      int arrowtyp,

      string font_name,

      bool bold,

      bool italic

      ){

      try{

        if(SxSys.isViewer() == 1 && SxSys.check_viewer == true)
        {
        throw  SxException.createException(33);
        }

        string[] str=new string[100]; //(ユーザ計算用)

        SxCom com=SxSys.getSxCom();

        int i=0;

        string[] cverline={"NMK","SBAR","BAR","DOT"};

        //文字種類名称

        string[] cttype={

          "",

          "TBL1",

          "TBL2",

          "TBL3",

          "TBLD"};



        SxPos tpos=new SxPos(pnt2.x ,pnt2.y ,pnt2.z);

        int cnt=0;

        SxSys.clear_str(str);



        //文字種類設定

        if(ttype <=0 ||ttype >= cttype.Length){

          ttype=4;  //斜め

        }

        if(arrowtyp < 0 || arrowtyp >= cverline.Length){

          arrowtyp=2;//矢印

        }



        /// フォント名指定の読み込み

        ///("なし","ストロークフォント"以外)

        if(font_name=="ストローク"||font_name=="Stroke")throw SxException.createException(3);

        // After the stroke names are refused in either language, the name is replaced by what
        // getlocalFont returns. A null result is rejected with error 3, so FNTNAM below carries
        // the resolved name.
        font_name = SxSys.getlocalFont(font_name);

        if(font_name==null)throw SxException.createException(3);



        //情報の数を検索

        for(int j=0 ; j < cinf.Length;j++ ){

          if(cinf[j]==null||cinf[j]=="")break;

          if(cinf[j].Length > 80){

            //80文字を越えている

            throw SxException.createException(26);

          }

          else{

            cnt++;

            if(cnt==20)break;

          }

        }

        if(cnt==0)throw SxException.createException(3);//3：引数不正



        str[i++]=String.Format(CultureInfo.InvariantCulture, ";LABEL;CRT;OPT;{0};{1};@IOFF PLBL",

          cttype[ttype],cverline[arrowtyp]);



        str[i++]=String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",

          pnt1.x,pnt1.y,pnt1.z);

        str[i++]=String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",

          pnt2.x,pnt2.y,pnt2.z);

        str[i++]=String.Format(CultureInfo.InvariantCulture, "@GO");

        str[i++]=String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",

          pnt3.x,pnt3.y,pnt3.z);

        str[i++]="..CODFLG /1/";

        str[i++]=String.Format(CultureInfo.InvariantCulture, "..NUMLIN /{0:D}LIN/",cnt);//行数

        str[i++]=String.Format(CultureInfo.InvariantCulture, "..FNTNUM /{0:D}/",cnt);//行数

        // FNTTYP is 1 here, against 0 in the overloads without a font, and goes with the explicit
        // FNTNAM that follows.
        str[i++]=String.Format(CultureInfo.InvariantCulture, "..FNTTYP /{0:D}/",1);//省略

        str[i++]=String.Format(CultureInfo.InvariantCulture, "..FNTNAM /{0}/",font_name);//フォント名指定

        // italic and bold each become 1 or 0 on FNTITL and FNTBLD, keeping the same line sequence
        // as the overloads without a font.
        if(italic==true){

          str[i++]=String.Format(CultureInfo.InvariantCulture, "..FNTITL /{0:D}/",1);// 斜字指定

        }

        else{

          str[i++]=String.Format(CultureInfo.InvariantCulture, "..FNTITL /{0:D}/",0);// 斜字指定

        }

        if(bold==true){

          str[i++]=String.Format(CultureInfo.InvariantCulture, "..FNTBLD /{0:D}/",1);//太字指定

        }

        else{

          str[i++]=String.Format(CultureInfo.InvariantCulture, "..FNTBLD /{0:D}/",0);//太字指定

        }

        str[i++]=String.Format(CultureInfo.InvariantCulture, "..FNTHIT /{0:D}/",4);//「地」



        //情報を取り込み

        for(int j=0;j<cnt;j++){

          str[i++]=String.Format(CultureInfo.InvariantCulture, "..STRI{0:D2} /{1}/", (j+1), SxSys.StringToBase64String(cinf[j]));

        }

        //縦線、下線

        str[i++]=String.Format(CultureInfo.InvariantCulture, "..TATEFL /{0:D}/",verline==true?1:0);

        str[i++]=String.Format(CultureInfo.InvariantCulture, "..SITAFL /{0:D}/",underline==true?1:0);



        str[i++]=";@JVEND";

        com.exec(str,true);

        return (SxEntSeg)com.getEnt();

      }

      catch(SxException ex){

        SxException.writeLog(ex);

        throw ex;

      }

      catch(System.NullReferenceException){

        throw SxException.createException(3);

      }

      catch(Exception ex){

        SxException.writeLog(ex);

        throw ex;

      }

    }



    /**

     * @brief ラベル作成（回転角度、フォント名指定）

		 * @param pnt1 ラベル引出し線点

		 * @param pnt2 ラベルヒット点

		 * @param pnt3 ラベル文字情報出力中心位置

		 * @param cinf ラベル文字文字列

		 * @param ttype テキスト型

		 * @param verline 縦線指定フラグ

		 * @param underline 下線指定フラグ

		 * @param arrowtyp 矢印種類

		 * @param angle   文字列回転角度(単位：Rad [0-2π) )

		 * @param font_name フォント名指定

		 * @param bold 太字指定フラグ指定

		 * @param italic 斜字指定フラグ

		 * @return        作成されたラベルのセグメントポインタ

		 * @exception SxException 例外

     *

     */ 

    public static SxEntSeg createNote(

      SxPos pnt1,

      SxPos pnt2,

      SxPos pnt3,

      string[] cinf,

      int ttype,

      bool verline,

      bool underline,

      int arrowtyp,

      double angle,

      string font_name,

      bool bold,

      bool italic

      ){

      try{

        if(SxSys.isViewer()==1 && SxSys.check_viewer==true)
        {
        throw  SxException.createException(33);
        }


        string[] str=new string[100];

        SxCom com=SxSys.getSxCom();

        int i=0;

        string[] cverline={"NMK","SBAR","BAR","DOT"};

        //文字種類名称

        string[] cttype={"","TBL1","TBL2","TBL3","TBLD"};

        SxPos tpos=new SxPos(pnt2.x ,pnt2.y ,pnt2.z);

        int cnt=0;

        SxSys.clear_str(str);



        //文字種類設定

        if(ttype <=0 ||ttype >= cttype.Length){

          ttype=4;  //斜め

        }



        //矢印種類

        if(arrowtyp < 0 || arrowtyp >= cverline.Length){

          arrowtyp=2;//矢印

        }



        /// フォント名指定の読み込み

        ///("なし","ストロークフォント"以外)

        if(font_name=="ストローク"||font_name=="Stroke")throw SxException.createException(3);

        // Checks run in the order font, angle, text. An invalid font together with a negative
        // angle therefore fails on the font, and both give error 3.
        font_name = SxSys.getlocalFont(font_name);

        if(font_name==null)throw SxException.createException(3);



        //回転角度読み込み

        if(angle<0)throw SxException.createException(3);//3：引数不正



        //情報の数を検索

        for(int j=0 ; j < cinf.Length;j++ ){

          if(cinf[j]==null||cinf[j]=="")break;

          if(cinf[j].Length > 80){

            //80文字を越えている

            throw SxException.createException(26);

          }

          else{

            cnt++;

            if(cnt==20)break;

          }

        }

        if(cnt==0)throw SxException.createException(3);//3：引数不正



        // Combines both variants: the FIX header with .ANG and colon lines as in the angle
        // overload, and FNTTYP 1 with the resolved font name as in the font overload.
        str[i++]=String.Format(CultureInfo.InvariantCulture, ";LABEL;CRT;FIX;{0};{1};@IOFF PLBL",

          cttype[ttype],cverline[arrowtyp]);

        //回転角度設定

        str[i++]=String.Format(CultureInfo.InvariantCulture, ".ANG {0:F8}",angle);

        str[i++]=":";



        str[i++]=String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",

          pnt1.x,pnt1.y,pnt1.z);

        str[i++]=String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",

          pnt2.x,pnt2.y,pnt2.z);

        str[i++]=String.Format(CultureInfo.InvariantCulture, "@GO");

        str[i++]=String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",

          pnt3.x,pnt3.y,pnt3.z);

        str[i++]="..CODFLG /1/";

        str[i++]=String.Format(CultureInfo.InvariantCulture, "..NUMLIN /{0:D}LIN/",cnt);//行数

        str[i++]=String.Format(CultureInfo.InvariantCulture, "..FNTNUM /{0:D}/",cnt);//行数

        str[i++]=String.Format(CultureInfo.InvariantCulture, "..FNTTYP /{0:D}/",1);//省略

        str[i++]=String.Format(CultureInfo.InvariantCulture, "..FNTNAM /{0}/",font_name);//フォント名指定

        if(italic==true){

          str[i++]=String.Format(CultureInfo.InvariantCulture, "..FNTITL /{0:D}/",1);// 斜字指定

        }else{

          str[i++]=String.Format(CultureInfo.InvariantCulture, "..FNTITL /{0:D}/",0);// 斜字指定

        }

        if(bold==true){

          str[i++]=String.Format(CultureInfo.InvariantCulture, "..FNTBLD /{0:D}/",1);//太字指定

        }else{

          str[i++]=String.Format(CultureInfo.InvariantCulture, "..FNTBLD /{0:D}/",0);//太字指定

        }

        str[i++]=String.Format(CultureInfo.InvariantCulture, "..FNTHIT /{0:D}/",4);//「地」



        //情報を取り込み

        for(int j=0;j<cnt;j++){

          str[i++]=String.Format(CultureInfo.InvariantCulture, "..STRI{0:D2} /{1}/", (j+1), SxSys.StringToBase64String(cinf[j]));

        }

        //縦線、下線

        str[i++]=String.Format(CultureInfo.InvariantCulture, "..TATEFL /{0:D}/",verline==true?1:0);

        str[i++]=String.Format(CultureInfo.InvariantCulture, "..SITAFL /{0:D}/",underline==true?1:0);



        str[i++]=";@JVEND";

        com.exec(str,true);

        return (SxEntSeg)com.getEnt();

      }

      catch(SxException ex){

        SxException.writeLog(ex);

        throw ex;

      }

      catch(System.NullReferenceException){

        throw SxException.createException(3);

      }

      catch(Exception ex){

        SxException.writeLog(ex);

        throw ex;

      }

    }



    /**

     * @brief マークアップ用メモ作成（ラベル）

		 * @param pnt1 ラベル引出し線点

		 * @param pnt2 ラベルヒット点

		 * @param pnt3 ラベル文字情報出力中心位置

		 * @param cinf ラベル文字文字列

		 * @param verline 縦線指定フラグ

		 * @param underline 下線指定フラグ

		 *	@return        作成されたラベルのセグメントポインタ

		 * @exception SxException 例外

     *

     */ 

    public static SxEntSeg createMkupNote(

      SxPos pnt1,

      SxPos pnt2,

      SxPos pnt3,

      string[] cinf,

      bool verline,

      bool underline

      ){



      try{

        // Markup notes are the viewer-only path: outside viewer mode this throws 34, and the
        // finally block still sets check_viewer to true.
        if(SxSys.isViewer()!=1)throw SxException.createException(34);

        // Clearing the shared flag lets createNote pass its viewer guard. The finally block sets
        // it to true on every exit, whatever value it held before the call.
        SxSys.check_viewer=false;

        // Markup notes use text type 4 (TBLD) and arrow type 2 (BAR), with the default font
        // settings of the basic overload.
        int ttype=4;

        int arrowtyp=2;



        // An SxException thrown inside createNote is logged there, then logged again by the catch
        // below before it is rethrown.
        return createNote(pnt1, pnt2, pnt3, cinf,  ttype,  verline, underline,  arrowtyp);

      }

      catch(SxException ex){

        SxException.writeLog(ex);

        throw ex;

      }

      catch(System.NullReferenceException){

        throw SxException.createException(3);

      }

      catch(Exception ex){

        SxException.writeLog(ex);

        throw ex;

      }

      finally{

        SxSys.check_viewer=true;

      }



    }


    /**
     * @brief マークアップ用メモ作成（フォント名指定）
		 * @param pnt1 ラベル引出し線点
		 * @param pnt2 ラベルヒット点
		 * @param pnt3 ラベル文字情報出力中心位置
		 * @param cinf ラベル文字文字列
		 * @param verline 縦線指定フラグ
		 * @param underline 下線指定フラグ
		 * @param font_name フォント名指定
		 * @param bold 太字指定フラグ指定
		 * @param italic 斜字指定フラグ
		 *	@return        作成されたラベルのセグメントポインタ
		 * @exception SxException 例外
     *
     */ 
    public static SxEntSeg createMkupNote(
      SxPos pnt1,
      SxPos pnt2,
      SxPos pnt3,
      string[] cinf,
      bool verline,
      bool underline,
      string font_name,
      bool bold,
      bool italic
      ){

      try{
        // The viewer check comes before the flag is cleared, so a call outside viewer mode fails
        // with 34 and never reaches createNote.
        if(SxSys.isViewer()!=1)throw SxException.createException(34);
        SxSys.check_viewer=false;
        int ttype=4;
        int arrowtyp=2;

        // The font checks of the delegated overload still apply. A stroke font name, or one
        // getlocalFont cannot resolve, fails with error 3, and the flag is still restored.
        return createNote(pnt1, pnt2, pnt3, cinf,  ttype,  verline, underline,  arrowtyp, font_name, bold, italic);
      }
      catch(SxException ex){
        SxException.writeLog(ex);
        throw ex;
      }
      catch(System.NullReferenceException){
        throw SxException.createException(3);
      }
      catch(Exception ex){
        SxException.writeLog(ex);
        throw ex;
      }
      finally{
        SxSys.check_viewer=true;
      }
    }



    /**

     * @brief 吹き出し作成

		 * @param pnt1 吹出し線点

		 * @param pnt2 吹出しヒット点

		 * @param cinf1 折れ線文字情報

		 * @param cinf2 直線文字情報

		 * @param arrowtyp 矢印種類

		 * @return        作成されたラベルのセグメントポインタ

		 * @exception SxException 修飾子が不正、引数が不正

     *

     */ 

    public static SxEntSeg createBalloon(

      SxPos pnt1,

      SxPos pnt2,

      string cinf1,

      string cinf2,

      int arrowtyp

      ){



      int i=0;

      try{

        if(SxSys.isViewer()==1 && SxSys.check_viewer == true)
        {
        throw  SxException.createException(33);
        }

        // Ten slots are enough, since at most seven lines are written: header, optional pnt1,
        // pnt2, two text lines, @GO and the end marker.
        string[] str=new string[10];

        SxCom com=SxSys.getSxCom();

        string[] cverline={"NMK","SBAR","BAR","DOT"};



        SxSys.clear_str(str);



        //矢印種類

        if(arrowtyp < 0 || arrowtyp >= cverline.Length){

          arrowtyp=2;//矢印

        }



        // Balloons use a BALOON header with OPT and only the arrow-type name; arrowtyp falls back
        // to 2 (BAR) as it does for labels.
        str[i++]=String.Format(CultureInfo.InvariantCulture, ";BALOON;CRT;OPT;{0};@IOFF PBAL",

          cverline[arrowtyp]);



        // pnt1 is optional and its line is left out when it is null. A null pnt2 raises a
        // NullReferenceException below and becomes error 3.
        if(pnt1!=null){

          str[i++]=String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",

            pnt1.x,pnt1.y,pnt1.z);

        }



        str[i++]=String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",

          pnt2.x,pnt2.y,pnt2.z);



        // This check runs after the points were appended, but nothing has been executed yet, so
        // the partly filled array is simply discarded. Slashes are doubled to match the /value/
        // delimiters, so a/b is written .UTXT /a//b/.
        if(cinf1==null||cinf1=="")throw SxException.createException(3);

        str[i++]=String.Format(CultureInfo.InvariantCulture, ".UTXT /{0}/", cinf1.Replace("/","//"));

        string sss=cinf2;

        // A null or empty second text becomes one space, so DTXT never has an empty value between
        // its slashes.
        if(sss==null || sss=="")sss=" ";

        str[i++]=String.Format(CultureInfo.InvariantCulture, ".DTXT /{0}/", sss.Replace("/","//"));

        str[i++]=String.Format(CultureInfo.InvariantCulture, "@GO");

        str[i++]=";@JVEND";



        com.exec(str,true);

        return (SxEntSeg)com.getEnt();

      }



      catch(SxException ex){

        SxException.writeLog(ex);

        throw ex;

      }

      catch(System.NullReferenceException){

        throw SxException.createException(3);

      }

      catch(Exception ex){

        SxException.writeLog(ex);

        throw ex;

      }

    }



    /**

     * @brief 吹き出し作成(回転角度指定)

		 * @param pnt1 吹出し線点

		 * @param pnt2 吹出しヒット点

		 * @param cinf1 折れ線文字情報

		 * @param cinf2 直線文字情報

		 * @param arrowtyp 矢印種類

		 * @param angle   文字列回転角度(単位：Rad [0-2π) )

		 * @return        作成されたラベルのセグメントポインタ

		 * @exception SxException 修飾子が不正、引数が不正

     *

     */ 

    public static SxEntSeg createBalloon(

      SxPos pnt1,

      SxPos pnt2,

      string cinf1,

      string cinf2,

      int arrowtyp,

      double angle

      ){

      int i=0;

      try{

        if(SxSys.isViewer()==1 && SxSys.check_viewer == true)
        {
        throw  SxException.createException(33);
        }

        // Sized 100, though at most eight lines are written: header, two points, two texts, .ANG,
        // @GO and the end marker.
        string[] str=new string[100];

        SxCom com=SxSys.getSxCom();

        string[] cverline={"NMK","SBAR","BAR","DOT"};



        SxSys.clear_str(str);



        //矢印種類

        if(arrowtyp < 0 || arrowtyp >= cverline.Length){

          arrowtyp=2;//矢印

        }

        // As with labels, only negative angles are refused; here the check runs before any line is
        // written.
        if(angle<0)throw SxException.createException(3); 	//不正なデータです



        str[i++]=String.Format(CultureInfo.InvariantCulture, ";BALOON;CRT;FIX;{0};@IOFF PBAL",

          cverline[arrowtyp]);



        // Unlike the basic balloon, pnt1 is written without a null check, so a null pnt1 fails
        // with error 3.
        str[i++]=String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",

          pnt1.x,pnt1.y,pnt1.z);



        str[i++]=String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",

          pnt2.x,pnt2.y,pnt2.z);



        if(cinf1==null||cinf1=="")throw SxException.createException(3);

        str[i++]=String.Format(CultureInfo.InvariantCulture, ".UTXT /{0}/", cinf1.Replace("/","//"));

        string sss=cinf2;

        if(sss==null || sss=="")sss=" ";

        str[i++]=String.Format(CultureInfo.InvariantCulture, ".DTXT /{0}/", sss.Replace("/","//"));



        //回転角度を設定

        str[i++]=String.Format(CultureInfo.InvariantCulture, ".ANG  {0:F8}",angle);

        // Here .ANG comes after the text lines and just before @GO, not right after the header as
        // in the angle label; the header uses FIX in place of OPT.
        str[i++]=String.Format(CultureInfo.InvariantCulture, "@GO");

        str[i++]=";@JVEND";



        com.exec(str,true);

        return (SxEntSeg)com.getEnt();

      }



      catch(SxException ex){

        SxException.writeLog(ex);

        throw ex;

      }

      catch(System.NullReferenceException){

        throw SxException.createException(3);

      }

      catch(Exception ex){

        SxException.writeLog(ex);

        throw ex;

      }

    }



    /**

     * @brief 矢視方向記号作成

		 * @param pnt1         点群の始点

		 * @param pnt2         点群の終点

		 * @param name       矢視方向記号名称

		 * @return        作成された矢視方向記号のセグメントポインタ

		 * @exception SxException 修飾子が不正、引数が不正

     *

     */ 

    public static SxEntSeg createArrowView(

      SxPos pnt1,

      SxPos pnt2,

      string name

      ){

      try{

        if(SxSys.isViewer()==1 && SxSys.check_viewer ==true)
        {
        throw  SxException.createException(33);
        }

        // Twenty slots hold the five lines written here.
        string[] str=new string[20];

        SxCom com=SxSys.getSxCom();

        int i=0;

        SxSys.clear_str(str);



        // The name is required, and SxSys.byteLeng of it may not exceed 8; a longer name gives 26.
        // The limit uses byteLeng rather than string Length.
        if(name==null||name==""){

          throw SxException.createException(3);

        }

        else{

          if (SxSys.byteLeng(name) >8)

          {

            throw SxException.createException(26);

          }

        }

        // There is no @GO line: the script is header, name, two points and end marker. The name
        // line keeps a space before its closing slash and doubles any slash in the name.
        str[i++]=";SMBAPL;LAR;CRT";

        str[i++]=String.Format(CultureInfo.InvariantCulture, ".YASI  /{0} /", name.Replace("/","//"));

        // These point lines put two spaces after @HIT, where the other scripts in this file use
        // one.
        str[i++]=String.Format(CultureInfo.InvariantCulture, "@POS @HIT  X {0:F8} Y {1:F8} Z {2:F8},",

          pnt1.x,pnt1.y,pnt1.z);

        str[i++]=String.Format(CultureInfo.InvariantCulture, "@POS @HIT  X {0:F8} Y {1:F8} Z {2:F8},",

          pnt2.x,pnt2.y,pnt2.z);

        str[i++]=";@JVEND";

        com.exec(str,true);

        return (SxEntSeg)com.getEnt();

      }



      catch(SxException ex){

        SxException.writeLog(ex);

        throw ex;

      }

      catch(System.NullReferenceException){

        throw SxException.createException(3);

      }

      catch(Exception ex){

        SxException.writeLog(ex);

        throw ex;

      }

    }



    /**

     * @brief 切断線作成

		 * @param obj      要素配列

		 * @param pnt1         点群の始点

		 * @param pnt2         点群の終点

		 * @param name       切断線名称

		 * @param arrow_disp 矢印の有無　true：有り　false：無し

		 * @return        作成された切断線のセグメントポインタ

		 * @exception SxException 修飾子が不正、引数が不正

     *

     */ 

    public static SxEntSeg createCutLine(

      object[] obj,

      SxPos pnt1,

      SxPos pnt2,

      string name,

      bool arrow_disp

      ){

      try{

        if(SxSys.isViewer()==1 && SxSys.check_viewer == true)
        {
        throw  SxException.createException(33);
        }

        // Each object adds at most two lines (@ENT and @PICKID) and there are six fixed lines, so
        // obj.Length*2+20 is enough. A null obj throws at obj.Length and becomes error 3.
        string[] str=new string[obj.Length*2+20];

        SxCom com=SxSys.getSxCom();

        int i=0;

        SxPos pos=new SxPos();



        // Same name rules as createArrowView: required, and at most 8 as measured by
        // SxSys.byteLeng, else error 26.
        if(name==null||name==""){

          throw SxException.createException(3);

        }

        else{

          if (SxSys.byteLeng(name) >8)

          {

            throw SxException.createException(26);

          }

        }



        // More than 30 entries is error 3. Null entries count toward this limit even though the
        // loop below skips them.
        if(obj.Length>30){

          throw SxException.createException(3);

        }



        SxSys.clear_str(str);



        // arrow_disp chooses between the YSA and YSN forms of the cut-line header.
        if(arrow_disp==true){

          str[i++]=";SMBAPL;LCT;CRT;YSA";

        }

        else{

          str[i++]=";SMBAPL;LCT;CRT;YSN";

        }



        str[i++]=String.Format(CultureInfo.InvariantCulture, ".SETU  /{0}/", name.Replace("/","//"));



        for(int j=0;j<obj.Length;j++){

          // The switch matches the string that ToString returns. For a type keeping the default
          // Object.ToString, that is its namespace-qualified name, so derived types and all other
          // types reach default.
          if(obj[j]!=null){

            switch(obj[j].ToString()){

              case "sxnet.SxEdge":

                try{

                  // @ENT is written before getMiddlePoint is called. If the midpoint lookup
                  // throws, the catch adds only the shorter @PICKID line without a P clause, and
                  // the @ENT line stays.
                  str[i++]=String.Format(CultureInfo.InvariantCulture, "@ENT");

                  pos=((SxEdge)obj[j]).getMiddlePoint();

                  // PNO, ENO and MID take prmno, edgeno and csgsol with default formatting; the
                  // midpoint is written to eight decimals after P.
                  str[i++]=String.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} P {4:F8} {5:F8} {6:F8} IDEND",

                    ((SxEdge)obj[j]).id,((SxEdge)obj[j]).prmno,((SxEdge)obj[j]).edgeno,((SxEdge)obj[j]).csgsol,pos.x,pos.y,pos.z);

                }

                catch(Exception){

                  str[i++]=String.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} IDEND",

                    ((SxEdge)obj[j]).id,((SxEdge)obj[j]).prmno,((SxEdge)obj[j]).edgeno,((SxEdge)obj[j]).csgsol);

                }

                break;

              case "sxnet.SxEntSeg":

                try{

                  str[i++]=String.Format(CultureInfo.InvariantCulture, "@ENT");

                  pos=((SxEntSeg)obj[j]).getMiddlePoint();

                  // A segment is identified by its id alone, plus its midpoint when getMiddlePoint
                  // succeeds.
                  str[i++]=String.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} P {1:F8} {2:F8} {3:F8} IDEND",

                    ((SxEntSeg)obj[j]).id,pos.x,pos.y,pos.z);

                }

                catch(Exception){

                  str[i++]=String.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} IDEND",

                    ((SxEntSeg)obj[j]).id);

                }

                break;

              case "sxnet.SxPos":

                // A position adds only an @POS line, with no @ENT before it.
                str[i++]=String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",

                  ((SxPos)obj[j]).x,((SxPos)obj[j]).y,((SxPos)obj[j]).z);

                break;

              default:

                // An unrecognised element type aborts the whole cut line with error 3 before exec.
                throw SxException.createException(3);

            }

          }

        }

        // The cut points pnt1 and pnt2 come after @GO, once every picked element has been listed.
        str[i++]=String.Format(CultureInfo.InvariantCulture, "@GO");

        str[i++]=String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",

          pnt1.x,pnt1.y,pnt1.z);

        str[i++]=String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",

          pnt2.x,pnt2.y,pnt2.z);

        str[i++]=";@JVEND";



        com.exec(str,true);

        return (SxEntSeg)com.getEnt();

      }

      catch(SxException ex){

        SxException.writeLog(ex);

        throw ex;

      }

      catch(System.NullReferenceException){

        throw SxException.createException(3);

      }

      catch(Exception ex){

        SxException.writeLog(ex);

        throw ex;

      }

    }



    /**

     * @brief 記号作成

		 * @param obj     管類、製管線

		 * @param pos     記号作成位置

		 * @param symbol　記号番号(3～9)

		 * @param size    記号の大きさ

		 * @return        作成された記号のセグメントポインタ

		 * @exception SxException 修飾子が不正、引数が不正

     *

     */ 

    internal static SxEntSeg createSymbol(

      object obj,

      SxPos pos,

      int symbol,

      double size

      ){

      // Internal helper with no viewer guard, unlike the public creators.
      try{

        string[] str=new string[100];

        SxCom com=SxSys.getSxCom();

        int i=0;

        SxPos pnt=new SxPos();



        SxSys.clear_str(str);



        str[i++]=";SMBAPL;SYM;CRT";



        // SYMBNO is written before the number is validated. An invalid number throws before exec,
        // so nothing is sent.
        str[i++]=String.Format(CultureInfo.InvariantCulture, "..SYMBNO /{0}/",symbol);



        // The symbol number chooses the size keyword: 3 to 5 give YSCL, 6 and 7 give KHABA, 8
        // gives MSIZE, 9 gives ISCL, and any other number is error 3. Symbol 9 with size 2.5
        // writes .ISCL 2.5.
        switch(symbol){

          case 3:

          case 4:

          case 5:

            // Size is formatted with the invariant culture and no fixed precision, unlike the F8
            // coordinates.
            str[i++]=String.Format(CultureInfo.InvariantCulture, ".YSCL {0}",size);

            break;

          case 6:

          case 7:

            str[i++]=String.Format(CultureInfo.InvariantCulture, ".KHABA {0}",size);

            break;

          case 8:

            str[i++]=String.Format(CultureInfo.InvariantCulture, ".MSIZE {0}",size);

            break;

          case 9:

            str[i++]=String.Format(CultureInfo.InvariantCulture, ".ISCL {0}",size);

            break;

          default:

            throw SxException.createException(3);

        }



        // The element is identified by @ENT and a @PICKID line, built as in createCutLine,
        // including the form without P when getMiddlePoint throws.
        str[i++]=String.Format(CultureInfo.InvariantCulture, "@ENT");

        // A null obj throws on ToString and becomes error 3. Any type other than SxEdge or
        // SxEntSeg, SxPos included, gives error 18 here.
        switch(obj.ToString()){

          case "sxnet.SxEdge":

            try{

              pnt=((SxEdge)obj).getMiddlePoint();

              str[i++]=String.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} P {4:F8} {5:F8} {6:F8} IDEND",

                ((SxEdge)obj).id,((SxEdge)obj).prmno,((SxEdge)obj).edgeno,((SxEdge)obj).csgsol,pnt.x,pnt.y,pnt.z);

            }

            catch(Exception){

              str[i++]=String.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} IDEND",

                ((SxEdge)obj).id,((SxEdge)obj).prmno,((SxEdge)obj).edgeno,((SxEdge)obj).csgsol);

            }

            break;

          case "sxnet.SxEntSeg":

            try{

              pnt=((SxEntSeg)obj).getMiddlePoint();

              str[i++]=String.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} P {1:F8} {2:F8} {3:F8} IDEND",

                ((SxEntSeg)obj).id,pnt.x,pnt.y,pnt.z);

            }

            catch(Exception){

              str[i++]=String.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} IDEND",

                ((SxEntSeg)obj).id);

            }

            break;

          default:

            throw SxException.createException(18);

        }

        // Symbol 8 leaves out the placement point, so pos is not read for it. Only symbol 9 adds
        // @GO before the end marker.
        if(symbol!=8){

          str[i++]=String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",

            pos.x,pos.y,pos.z);

        }

        if(symbol==9){

          str[i++]=String.Format(CultureInfo.InvariantCulture, "@GO");

        }

        str[i++]=";@JVEND";



        com.exec(str,true);

        return (SxEntSeg)com.getEnt();

      }

      catch(SxException ex){

        SxException.writeLog(ex);

        throw ex;

      }

      catch(System.NullReferenceException){

        throw SxException.createException(3);

      }

      catch(Exception ex){

        SxException.writeLog(ex);

        throw ex;

      }

    }

    /**
     * @brief 矢印作成
     *
     * @param pntlist 矢印の頂点
     *
     * @return        作成された矢印のセグメントポインタ
     *
     * @exception SxException
     *
     * @~english
     * @brief Function to create an arrow
     * @param pntlist Vertex of the arrow
     * @return        Segment pointer of the created arrow
     * @exception SxException
     */ 
    public static SxEntSeg createArrow(
      SxPos[] pntlist
      ){
      try{
        if(SxSys.isViewer()==1&& SxSys.check_viewer == true)
        {
        throw  SxException.createException(33);
        }

        // Room for every point plus header, @GO and end marker; null points leave slots unused.
        string[] str=new string[pntlist.Length+20];
        SxCom com=SxSys.getSxCom();
        int i=0;
        int j=0;
        SxSys.clear_str(str);
        str[i++]=";SMBAPL;ARR;CRT";
        for(int k=0;k<pntlist.Length;k++){
          // Null entries are skipped and not counted, so {p, null, q} yields two point lines and
          // passes.
          if(pntlist[k]!=null){
            str[i++]=String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",pntlist[k].x,pntlist[k].y,pntlist[k].z);
            j++;
          }
        }
        // Between 2 and 29 non-null points are accepted. The count is checked after the lines are
        // built but before exec, so a rejected list sends nothing.
        if(j>29 || j<2){
          throw SxException.createException(3);
        }
        str[i++]=String.Format(CultureInfo.InvariantCulture, "@GO");
        str[i++]=";@JVEND";
        com.exec(str,true);
        return (SxEntSeg)com.getEnt();
      }
      catch(SxException ex){
        SxException.writeLog(ex);
        throw ex;
      }
      catch(System.NullReferenceException){
        throw SxException.createException(3);
      }
      catch(Exception ex){
        SxException.writeLog(ex);
        throw ex;
      }
    }
    /**
     * @brief 矢印作成(マークアップ用)
     *
     * @param pntlist 矢印の頂点
     *
     * @return        作成された矢印のセグメントポインタ
     *
     * @exception SxException
     *
     * @~english
     * @brief Create an arrow (for markup)
 	*
 	* @param pntlist Vertex of the arrow
 	*
 	* @return Segment pointer of the created arrow
 	*
 	* @exception SxException
     */ 
    public static SxEntSeg createMkupArrow(
      SxPos[] pntlist
      ){
      try{
        // Same viewer-only gate and flag handling as createMkupNote: 34 outside viewer mode,
        // check_viewer cleared for the inner call and set to true again in finally.
        if(SxSys.isViewer()!=1)throw SxException.createException(34);
        SxSys.check_viewer=false;
        // The point-count rule of createArrow still applies, and its errors are logged there and
        // again here.
        return createArrow( pntlist);
      }
      catch(SxException ex){
        SxException.writeLog(ex);
        throw ex;
      }
      catch(System.NullReferenceException){
        throw SxException.createException(3);
      }
      catch(Exception ex){
        SxException.writeLog(ex);
        throw ex;
      }
      finally{
        SxSys.check_viewer=true;
      }
    }

    /**
     * @brief 完了マーク作成
     *
     * @param pos     完了マーク作成位置
     * @param type    完了マーク種類
     * @return        作成された完了マークのセグメントポインタ
     * @exception SxException
     *
     * @~english
     * @brief Function to create completion mark
     * @param pos Completion mark creation position
     * @param type Completion mark type
     * @return Segment pointer of the created completion mark
     * @exception SxException
     */ 
    public static SxEntSeg createFinishMark(
      SxPos pos,
      int type
    ){
      try{
        // The viewer guard runs here before delegating, so in viewer mode with check_viewer set,
        // 33 is thrown without calling the overload.
        if(SxSys.isViewer()==1&& SxSys.check_viewer ==true)
        {
        throw  SxException.createException(33);
        }

        // The three-argument overload is called with no second point.
        return createFinishMark(pos, null, type);
      }
      catch(SxException ex){
        SxException.writeLog(ex);
        throw ex;
      }
      catch(System.NullReferenceException){
        throw SxException.createException(3);
      }
      catch(Exception ex){
        SxException.writeLog(ex);
        throw ex;
      }
    }

    internal static SxEntSeg createSymbol(
      SxPos pos,
      int symbol
      ){

      // Covers symbol numbers outside 3 to 9; those numbers are refused here with error 3 because
      // the other createSymbol overload handles them with an element and a size.
      try{
        string[] str=new string[100];
        SxCom com=SxSys.getSxCom();
        int i=0;


        switch(symbol){

          case 3:
          case 4:
          case 5:
          case 6:
          case 7:
          case 8:
          case 9:
            throw SxException.createException(3);

          default:
            // Any other number, zero and negatives included, is written as SYMBNO with only the
            // position and no @GO. A null pos becomes error 3.
            SxSys.clear_str(str);

            str[i++]=";SMBAPL;SYM;CRT";

            str[i++]=String.Format(CultureInfo.InvariantCulture, "..SYMBNO /{0}/",symbol);

            str[i++]=String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",

              pos.x,pos.y,pos.z);
            str[i++]=";@JVEND";
            com.exec(str,true);
            return (SxEntSeg)com.getEnt();

        }
      }
      catch(SxException ex){
        SxException.writeLog(ex);
        throw ex;
      }
      catch(System.NullReferenceException){
        throw SxException.createException(3);
      }
      catch(Exception ex){
        SxException.writeLog(ex);
        throw ex;
      }
    }
  }
}
