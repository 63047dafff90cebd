/*
 * Holds one name-and-content pair, set only through the two-argument constructor and read through
 * Head and Content; the parameterless constructor leaves both null.
 */
using System;

namespace Norrofen
{
	/// <summary>
	/// 一条记录：名称（Head）和内容（Content），观测数据与头信息（InfoObj）共用
	/// </summary>
	public class ProcessObj
	{
		protected string head;
		protected string content;

		public ProcessObj()
		{
		}
		public ProcessObj(string strHead, string strContent)
		{
			this.head = strHead;
			this.content = strContent;
		}
		public string Head
		{
			get
			{
				return head;
			}
		}
		public string Content
		{
			get
			{
				return content;
			}
		}
	}
}
