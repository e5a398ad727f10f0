/*
 * Static helpers fetch the registered plotters and the default plotter through the shared SxCom
 * object; an instance holds one plotter's number and name as strings.
 */
using System;
using System.Windows.Forms;

namespace sxnet
{
	/// <summary>
	/// プロッタの情報を保持します。
	/// </summary>
	public class SxInfPlot
	{
		/// <summary>
		/// プロッタの番号を設定するプロパティです。
		/// </summary>
		public string	no;
		/// <summary>
		/// プロッタの識別名を設定するプロパティです。
		/// </summary>
		public string	name;

		internal SxInfPlot()
		{
			no = "";
			name = "";
		}

		/// <summary>
		/// SxInfPlotクラスの新規インスタンスを作成します。
		/// </summary>
		/// <param name="inf">プロッタの個別情報</param>
		public SxInfPlot(SxInfPlot inf)
		{
			no = inf.no;
			name = inf.name;
		}

		/// <summary>
		/// 登録されているプロッタの情報を一括して取得
		/// </summary>
		public static SxInfPlot[] getInfPlotList()
		{
			// The two commands must run through exec first, because the list is then read from the
			// same SxCom object.
			try {
				SxCom com = SxSys.getSxCom();
				String[] cmd = new String[2];
				cmd[0] = ";JVPLOT";
				cmd[1] = ";@JVEND";
				com.exec(cmd, false);

				return com.getInfPlotList();
			} catch(SxException e){
				throw e;
			} catch(Exception e) {
				throw e;
			}
		}

		/// <summary>
		/// デフォルトのプロッタの情報を取得
		/// </summary>
		public static SxInfPlot getInfDefPlot()
		{
			// Runs the same command pair as getInfPlotList, then asks for the default entry
			// instead of the full list.
			try {
				SxCom com = SxSys.getSxCom();
				String[] cmd = new String[2];
				cmd[0] = ";JVPLOT";
				cmd[1] = ";@JVEND";
				com.exec(cmd, false);

				return com.getInfDefPlot();
			} catch(SxException e){
				throw e;
			} catch(Exception e) {
				throw e;
			}
		}
}
}
