using System;

namespace sxnet
{
	/// <summary>
	/// 変数、方程式の個別情報を定義します。
	/// </summary>
	public class SxInf3DParam
	{
		/// <summary>
		/// 当クラスがパーツ３Ｄの変数情報であることを示す定数。
		/// </summary>
		public const int TYPE_NUMBER = 0;	// parameter
		/// <summary>
		/// 当クラスが長さの変数情報であることを示す定数。
		/// </summary>
		public const int TYPE_LENGTH = 1;
		/// <summary>
		/// 当クラスが直径の変数情報であることを示す定数。
		/// </summary>
		public const int TYPE_DIAMETER = 2;
		/// <summary>
		/// 当クラスが半径の変数情報であることを示す定数。
		/// </summary>
		public const int TYPE_RADIUS = 3;
		/// <summary>
		/// 当クラスが角度の変数情報であることを示す定数。
		/// </summary>
		public const int TYPE_ANGLE = 4;
		/// <summary>
		/// 当クラスが３次元座標の変数情報であることを示す定数。
		/// </summary>
		public const int TYPE_POS = 7;

		// internal only
		internal const int FTYPE_NOT_DEFINED = 0;
		/// <summary>
		/// Formula type codes: 0 is not defined, 1 is an equation, and 255 marks a deleted entry.
		/// </summary>
		internal const int FTYPE_EQUATION = 1;
		internal const int FTYPE_DELETED = 255;
		// 最初のコミットに値が無いため、他の FTYPE_ と重ならない値を選んだ
		internal const int FTYPE_TABLE = 2;
		internal const int TYPE_POINT = TYPE_POS;

		internal int		type;
		/// <summary>
		/// 変数情報の失敗通告（デフォールト：true）。
		/// </summary>
		public bool			status;
		internal string		name;
		internal int		ftype;
		internal double		current_dvalue;
		internal SxPos		current_pos;
		/// <summary>
		/// 変数情報が計算出来た時には計算値、出来ない時は設定値をｄoubleで。
		/// </summary>
		public double		dvalue;
		/// <summary>
		/// 変数情報が計算出来た時には計算値、出来ない時は設定値をＰｏｓ３Ｄで。
		/// </summary>
		public SxPos		pos;
		internal string		equation;
		internal string		explain;
		internal string		comment;

		/// <summary>
		/// Only internal code creates a parameter. Its positions start out null, so a numeric
		/// parameter never carries a position.
		/// </summary>
		internal SxInf3DParam()
		{
			type = TYPE_NUMBER;
			status = true;
			name = "";
			ftype = FTYPE_NOT_DEFINED;
			current_dvalue = 0;
			current_pos = null;
			dvalue = 0;
			pos = null;
			equation = "";
			explain = "";
			comment = "";
		}

		/// <summary>
		///  copy constructor（使用禁止です）。
		/// </summary>
		/// <param name="inf">変数一式。</param>
		public SxInf3DParam(SxInf3DParam inf)
		{
			// Strings are shared because they are immutable. The positions are copied into new
			// SxPos objects so the copy does not alias the source.
			type = inf.type;
			status = inf.status;
			name = inf.name;
			ftype = inf.ftype;
			current_dvalue = inf.current_dvalue;
			// A null position stays null in the copy instead of becoming a default point.
			if(inf.current_pos != null) {
				current_pos = new SxPos(inf.current_pos);
			}
			else {
				current_pos = null;
			}
			dvalue = inf.dvalue;
			if(inf.pos != null) {
				pos = new SxPos(inf.pos);
			}
			else {
				pos = null;
			}
			equation = inf.equation;
			explain = inf.explain;
			comment = inf.comment;
		}

		/// <summary>
		///  変数の型を表すプロパティーです。
		/// </summary>
		public int Type
		{
			get { return type; }
		}

		/// <summary>
		///  変数名を表すプロパティーです。
		/// </summary>
		public string Name
		{
			get { return name; }
		}

		/// <summary>
		///  コメントを表すプロパティーです。
		/// </summary>
		public string Comment
		{
			get { return comment; }
		}

		/// <summary>
		///  変数の式を表すプロパティーです。
		/// </summary>
		public string Equation
		{
			get { return equation; }
		}

		/// <summary>
		///  式の説明文を表すプロパティーです。
		/// </summary>
		public string Explain
		{
			get { return explain; }
		}

		/// <summary>
		/// 指定された名称の変数が見つかれば、リストの要素番号を返します。
		///	見つからなかった時は-1を返します。
		/// </summary>
		/// <param name="var_name">変数の名称</param>
		/// <param name="list">リスト</param>
		public static int getVarIndex(string var_name, SxInf3DParam[] list)
		{
			// In viewer mode with the check flag set, this lookup is refused with error 33 before
			// any search takes place.
			if(SxSys.isViewer() == 1 && SxSys.check_viewer) throw SxException.createException(33);

			// The search returns the first match and skips null entries. It returns -1 when the
			// list is empty or holds no match. A null list would throw.
			int rc = -1;
			for(int i=0; i<list.Length; i++) {
				if(list[i]!=null && list[i].name == var_name) {
					rc = i;
					break;
				}
			}

			return(rc);
		}
	}
}
