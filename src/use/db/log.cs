/*
 * Writes timestamped lines to a log file, creating it on the first write and appending after; the
 * local switch in writelog is set to "false", so calls return without writing.
 */
using System;
using System.IO;

namespace @@domain@@
{
	/// <summary>日志类。
	/// 用于记录输出的日志.</summary>
	public class log
	{
		public log()
		{			
		}
		
		/// <summary>写入一行日志.</summary>
		public void writelog(string logstring)
		{
			string filePath = "";
			
			string writelog ="false";
			if(writelog == "true")
			{
				
				if(!File.Exists(filePath))
				{
					using (StreamWriter sw = File.CreateText(filePath))
					{
						sw.WriteLine(DateTime.Now + " " +logstring);
						
					}
				}
				else
				{
					using (StreamWriter sw = File.AppendText(filePath))
					{
						
						sw.WriteLine(DateTime.Now + " " + logstring);
					}
					
				}
			}
		}
	}
}
