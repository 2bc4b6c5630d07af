/*
 * An order line with a code, description, quantity and price, and a one-line text form.
 */
using System.Text;

namespace Dotnet.Commons.Xml.XmlDigesterTest
{
	/// <summary>
	/// Description résumée de Item.
	/// </summary>
	public class Item
	{
		#region Membres privés d'instance

		private string code = null;
		private string description = null;
		private int quantity;
		private decimal price;

		#endregion // Membres privés d'instance
		#region Propriétés

		public string Code
		{
			get { return code; }
			set { code = value;}
		}

		public string Description
		{
			get { return description; }
			set { description = value;}
		}

		public int Quantity
		{
			get { return quantity; }
			set { quantity = value;}
		}

		public decimal Price
		{
			get { return price; }
			set { price = value;}
		}

		#endregion // Propriétés
		#region Méthodes publiques d'instance

		public override string ToString()
		{
			StringBuilder buff = new StringBuilder();
			// Quantity and price default to 0, and the price is formatted in the current culture.
			// For example, 2, "A1", "Pen" and 1.50m give "2 x A1 Pen at 1.50".
			buff.Append(quantity).Append(" x ").Append(code).Append(" ").Append(description).Append(" at ").Append(price);
			return buff.ToString();
		}

		#endregion // Méthodes publiques d'instance
	}
}
