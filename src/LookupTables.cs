using System.Collections;

namespace mycodegencs
{
	/// <summary>
	/// Maps MySQL column types to the cases of Form1's code generation, one table for the fields, the
	/// properties and the statements of the Get method; filled once by Form1.
	/// </summary>
	public class LookupTables
	{
		public static Hashtable GetMethodTypes;
		public static Hashtable PropertyTypes;
		public static Hashtable FieldTypes;
	}
}
