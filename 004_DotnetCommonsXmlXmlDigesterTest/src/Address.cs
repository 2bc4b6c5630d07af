/*
 * A mutable postal address with four text parts, each null until set, and a one-line text form.
 */
using System.Text;

namespace Dotnet.Commons.Xml.XmlDigesterTest
{
	/// <summary>
	/// Description résumée de Address.
	/// </summary>
	public class Address
	{
		#region Membres privés d'instance

		private string street = null;
		private string zipCode = null;
		private string city = null;
		private string country = null;

		#endregion // Membres privés d'instance
		#region Propriétés

		public string Street
		{
			get { return street; }
			set { street = value;}
		}

		public string ZipCode
		{
			get { return zipCode; }
			set { zipCode = value;}
		}

		public string City
		{
			get { return city; }
			set { city = value;}
		}

		public string Country
		{
			get { return country; }
			set { country = value;}
		}

		#endregion // Propriétés
		#region Méthodes publiques d'instance

		public override string ToString()
		{
			StringBuilder buff = new StringBuilder();
			// A null part appends nothing but keeps its separators. For example, street "1 Main
			// St", zip "12345", city "Town" and no country give "1 Main St, 12345 Town, ".
			buff.Append(street).Append(", ").Append(zipCode).Append(" ").Append(city).Append(", ").Append(country);
			return buff.ToString();
		}

		#endregion // Méthodes publiques d'instance
	}
}
