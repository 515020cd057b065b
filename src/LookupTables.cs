using System.Collections;

namespace mycodegencs
{
	/// <summary>
	/// Maps MySQL column types to the cases of Form1's code generation; filled once by Form1.
	/// </summary>
	public class LookupTables
	{
		public static Hashtable PrimaryTable;
		public static Hashtable SecondaryTable;
		public static Hashtable TertiaryTable;
	}
}
