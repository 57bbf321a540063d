/*
 * Request body sent as JSON: each property is written under the snake_case name from its
 * JsonProperty attribute, for example offerId as "offer_id".
 */
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace TorriRel
{
    public class OffertJSON
    {

		public OffertJSON(string offerId, string partnerId, string userPhone, string userEmail, string userIp)
		{
			// Copies the static KEY at construction, so changing KEY later does not affect objects
			// already built.
			this.access = KEY;
			this.offerId = offerId;
			this.partnerId = partnerId;
			// userName is always set to an empty string here; callers set it afterwards if they
			// need a name.
			this.userName = "";
			this.userPhone = userPhone;
			this.userEmail = userEmail;
			this.userIp = userIp;
			// sourceId is fixed at construction and is not taken from any argument.
			this.sourceId = "YOUR_SOURCE_ID";
		}

		[JsonProperty("access")]
		public string access { get; set; }

		[JsonProperty("offer_id")]
		public string offerId { get; set; }

		[JsonProperty("partner_id")]
		public string partnerId { get; set; }

		[JsonProperty("user_name")]
		public string userName { get; set; }

		[JsonProperty("user_phone")]
		public string userPhone { get; set; }

		[JsonProperty("user_email")]
		public string userEmail { get; set; }

		[JsonProperty("user_ip")]
		public string userIp { get; set; }

		[JsonProperty("source_id")]
		public string sourceId { get; set;}

		/// <summary>
		/// A public, static and mutable field; every new OffertJSON reads its current value into
		/// access.
		/// </summary>
		public static string KEY = "YOUR_ACCESS_KEY";
    }
}
