/*
 * Models one order with a number, client, item list, creation time and total. The digester test
 * calls SetClient and AddItem as targets for nested client and item elements. ToString prints a
 * multi-line summary with each item on its own line.
 */
using System;
using System.Text;
using System.Collections;

namespace Dotnet.Commons.Xml.XmlDigesterTest
{
	/// <summary>
	/// Description résumée de Order.
	/// </summary>
	public class Order
	{
		#region		Champs privées

		private string number;
		private Client client;
		private ArrayList items;
		private System.DateTime added;
		private decimal total;

		#endregion	Champs privées
		#region Constructeur
		public Order()
		{
			// Added starts as the construction time and keeps it unless the setter overwrites it.
			added = System.DateTime.Now;
			// Created here because Items has no setter, so AddItem and ToString rely on this list
			// never being null.
			items = new ArrayList();
		}
		#endregion	Constructeur
		#region		Propriétés

		public string Number 
		{
			get
			{
				return number;
			}
			set 
			{
				number = value;
			}
		}

		public DateTime Added 
		{
			get 
			{
				return added;
			}
			set 
			{
				added = value;
			}
		}


		/// <summary>
		/// Retourne le client.
		/// </summary>
		public Client Client 
		{
			get 
			{
				return client;
			}
			set
			{
				client=value;
			}
		}


		/// <summary>
		/// Retourne les items.
		/// </summary>
		public ArrayList Items 
		{
			get 
			{
				return items;
			}
		}

		public decimal Total 
		{
			get 
			{
				return total;
			}
			set 
			{
				total = value;
			}
		}



		#endregion	Propriétés
		#region		Méthodes 

		public void SetClient(Client client) 
		{
			this.client = client;
		}

		public void AddItem(Item item) 
		{
			items.Add(item);
		}

		public override string ToString() 
		{
			StringBuilder buff = new StringBuilder();
			// Throws if no client was ever set; Added is printed with DateTime's default string
			// form.
			buff.Append("\nOrder #").Append(number).Append(" of ").Append(added).Append("\nClient: ").Append(client.ToString()).Append("\nOrdered items:");
			foreach (Item item in items) 
			{
				buff.Append("\n").Append(item.ToString());
			}
			// Total stays 0 when no total was ever assigned.
			buff.Append("\nOrder total: ").Append(total);
			return buff.ToString();
		}

		#endregion 	Méthodes 
	}
}
