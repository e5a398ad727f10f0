/*
 * Holds a geometric-tolerance datum symbol: coordinate system, name-or-reference flag, text,
 * display point, three points, lead line and text attributes.
 */
namespace sxnet
{
	public class SxGeomTolDatum : SxGeom
	{
		public SxCoordSys	cs;			// 座標系
		public bool			is_datum;	// データム名かデータム参照かの区別 (true:データム名)
		public string		text;		// PLATAのデータム名/データム参照の参照文字列（1文字、例えば"A"）
		public SxPos		pnt;		// 記号の表示位置
		public int			refline_type;	// 参照線のタイプ(1:graphic,2:none,3:test)
		public SxPos		pnt1;		// １点目
		public SxPos		pnt2;		// ２点目
		public SxPos		pnt3;		// ３点目
		public SxGeomLeadLine	lead_line;		// 引出し線
		public SxDraftAtrText	atr_word;		// 文字属性


		public SxGeomTolDatum() : base()
		{
			type = TYPE_TOLDATUM;
			// Every object field gets its own new instance, so no two symbols share a point or
			// lead line.
			cs = new SxCoordSys();
			atr_word = new SxDraftAtrText();
			is_datum = true;
			text = "";
			pnt = new SxPos();
			refline_type = 0;
			pnt1 = new SxPos();
			pnt2 = new SxPos();
			pnt3 = new SxPos();
			lead_line = new SxGeomLeadLine();
		}
	}
}
