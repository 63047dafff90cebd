using System;

namespace Norrofen
{
	/// <summary>
	/// 功能函数
	/// </summary>
	public class Functions
	{
		/// <summary>
		/// True when Convert.ToDouble can read the text; an empty text is no number.
		/// </summary>
		public bool IsNumber(string str)
		{
			double dTmp;
			return Double.TryParse(str, out dTmp);
		}
		/// <summary>
		/// Reads the number at the start of a limits line, before its tabs and "//" note.
		/// </summary>
		public double ToDoubleByString(string str)
		{
			return Convert.ToDouble(str.Split('\t', ' ', '/')[0]);
		}
	}
}
