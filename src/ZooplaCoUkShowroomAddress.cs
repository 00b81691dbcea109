/*
 * Holds a showroom's postal address fields as settable strings, with no validation or defaults.
 */
namespace Obsalin
{
	public class ZooplaCoUkShowroomAddress
	{
		public string Pincode { get; set; }
		
		public string addressLine1 { get; set; }
		
		public string addressLine2 { get; set; }
		
		public string locality { get; set; }
		
		public string City { get; set; }
		
		public string state { get; set; }
		
		/// <summary>
		/// Coordinates stay strings, so callers must parse them.
		/// </summary>
		public string latitude { get; set; }
		
		public string longitude { get; set; }
	}
}
