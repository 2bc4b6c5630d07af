/*
 * Holds a client's name, address and notes in plain mutable fields, filled either through the
 * properties or through SetAddress, which the digester test names as the target for a nested
 * address element; ToString joins them into a name-and-address line plus a notes line.
 */
using System.Text;

namespace Dotnet.Commons.Xml.XmlDigesterTest
{
	/// <summary>
	/// Description résumée de Client.
	/// </summary>
	public class Client
	{
		#region Membres privés d'instance

		private string name	= null;
		private Address address= null;
		private string notes= null;

		#endregion // Membres privés d'instance
		#region Constructeurs

		public Client(){}

		#endregion // Constructeurs
		#region Propriétés
		
		public string Name
		{
			get { return name; }
			set { name = value;}
		}

		public Address Address
		{
			get { return address; }
			set { address = value;}
		}

		public string Notes
		{
			get { return notes; }
			set { notes = value;}
		}
		
		#endregion // Propriétés
		#region Méthodes publiques d'instance

		/// <summary>
		/// Same effect as the Address setter, but as a method that a digester rule can call by
		/// name.
		/// </summary>
		public void SetAddress(Address address)
		{
			this.address = address;
		}
		
		public override string ToString() 
		{
			StringBuilder buff = new StringBuilder();
			// A null name or notes appends nothing, but an unset address throws
			// NullReferenceException here.
			buff.Append(name).Append(", ").Append(address.ToString()).Append("\nNotes: ").Append(notes);
			return buff.ToString();
		}

		#endregion // Méthodes publiques d'instance
	}
}
