namespace VReveal
{
	public class SvnData
	{
		public static string Revision = @"13029M"; 
	}

}
