/*
 * Holds a result as a boolean array together with a double named rmsd.
 */
namespace PribeNex
{
	public class MyResult
	{
		public bool[] res { set; get; }
		public double rmsd { set; get; }
	} 
	
}
