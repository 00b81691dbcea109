/*
 * Plain data holder for a user image: identifiers, height and URL, with no checks.
 */
namespace Obsalin
{
	public class ZooplaCoUkUserImages
	{
		public string external_id { get; set; }
		
		public int height { get; set; }
		
		public long id { get; set; }
		
		public string url { get; set; }
	}
}
