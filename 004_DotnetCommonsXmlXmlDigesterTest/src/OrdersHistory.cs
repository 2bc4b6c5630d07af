/*
 * Root object that collects orders in the order AddOrder receives them. The digester test uses it
 * for each order element, and ToString prints every order framed by separator lines.
 */
using System.Text;
using System.Collections;

namespace Dotnet.Commons.Xml.XmlDigesterTest
{
	/// <summary>
	/// Description résumée de OrdersHistory.
	/// </summary>
	public class OrdersHistory
	{
		#region Membres privés d'instance

		/// <summary>
		/// Initialized at declaration so Orders and ToString never see null, even with no orders.
		/// </summary>
		private ArrayList orders = new ArrayList();

		#endregion	Membres privés d'instance
		
		#region Constructeur

		public OrdersHistory()
		{
		}

		#endregion	Constructeur

		#region Propriétés
		
		public ArrayList Orders
		{
			get { return orders; }
		}
		
		#endregion	Propriétés

		#region Méthodes publiques d'instance

		public void AddOrder(Order order) 
		{
			orders.Add(order);
		}

		public override string ToString() 
		{
			StringBuilder buff = new StringBuilder();
			// With two orders the text is separator, order 1, separator, order 2, separator; with
			// none, a lone separator.
			buff.Append("==========================================");
			foreach (Order order in orders) 
			{
				buff.Append("\n").Append(order.ToString()).Append("\n==========================================");
			}
			return buff.ToString();
		}
		
		#endregion	Méthodes publiques d'instance
	}
}
