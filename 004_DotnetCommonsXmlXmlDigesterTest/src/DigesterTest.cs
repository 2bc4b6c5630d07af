using System;
using NUnit.Framework;
using Dotnet.Commons.Xml.XmlDigester;

namespace Dotnet.Commons.Xml.XmlDigesterTest
{
	/// <summary>
	/// Description résumée de DigesterTest.
	/// </summary>
	[TestFixture]
	public class DigesterTest
	{
		/// <summary>
		/// The path climbs two folders above the base directory.
		/// </summary>
		[Test]
		public void UseConfiguredDigester()
		{
			Console.WriteLine("Testing Dotnet.Commons.Collections.DictionaryUtils.....");
			Console.WriteLine();
			Console.WriteLine("Test 1. - Reading the Rules config file");
			Console.WriteLine("=======================================");

			Digester digester = new Digester();
			try 
			{
				// A failure to load the rules file fails the test here, before the parse.
				digester.Configure(AppDomain.CurrentDomain.BaseDirectory + @"../../Config/OrdersConfig.xml");
			}
			catch (Exception e) 
			{
				Assert.Fail("The rules config file could not be read: " + e.Message);
			}

			// The cast assumes the root object built by the rules is an OrdersHistory.
			OrdersHistory history = (OrdersHistory) digester.Parse(AppDomain.CurrentDomain.BaseDirectory + @"../../Config/Orders.xml");

			Console.WriteLine("\nParsed orders:");
			Console.WriteLine(history.ToString());

			Console.WriteLine("=======================================");
		}
		
		[Test]
		public void TestDigester() 
		{

			Console.WriteLine("Digester Rules in code       ");
			Console.WriteLine("=======================================");
			//  Create an XML Digester and define the parsing rules
			Console.WriteLine("Setting up Digester...");
			Digester digester = new Digester();
			// The root rule has no wildcard, so only a top-level "ordersHistory" element creates
			// the history that orders are added to.
			digester.AddObjectCreate("ordersHistory", typeof(OrdersHistory));
			digester.AddObjectCreate("*/order", typeof(Order));
			digester.AddSetNext("*/order", "AddOrder");
			digester.AddSetProperties("*/order");
			// Maps the text of the total child element to Total, as the order's attributes are
			// handled by AddSetProperties.
			digester.AddPropertySetter("*/order/total", "Total");
			
			digester.AddObjectCreate("*/client", typeof(Client));
			digester.AddSetProperties("*/client");
			digester.AddPropertySetter("*/client/notes", "Notes");
			// Hands the finished client to the enclosing order through SetClient once the client
			// element closes.
			digester.AddSetNext("*/client", "SetClient");

			digester.AddObjectCreate("*/client/address", typeof(Address));
			digester.AddSetProperties("*/client/address");
			digester.AddSetNext("*/client/address", "SetAddress");

			digester.AddObjectCreate("*/order/items/item", typeof(Item));
			digester.AddSetProperties("*/order/items/item");
			digester.AddSetNext("*/order/items/item", "AddItem");

			//  Parse our document
			Console.WriteLine("Parsing file...");
			string dir=AppDomain.CurrentDomain.BaseDirectory;
			// Ensures a separator so the relative config path joins correctly whether or not the
			// base directory ends in a slash.
			if(!dir.EndsWith(@"/"))
				dir+=@"/";

			OrdersHistory history = (OrdersHistory) digester.Parse(dir+"./Config/Orders.xml");

			//  Print out the results of our parse
			Console.WriteLine("\nParsed orders:");
			Console.WriteLine(history.ToString());

			//  Check the result
			Console.WriteLine("\nExecuting NUnit Assertions");
			Assert.IsInstanceOfType(typeof(OrdersHistory), history);
			Assert.IsInstanceOfType(typeof(System.Collections.ArrayList), history.Orders);
			Assert.IsInstanceOfType(typeof(Order), history.Orders[0]);
			// Checks that the number attribute of the first order reached Number through the
			// set-properties rule.
			Assert.AreEqual("PO-1", ((Order) history.Orders[0]).Number);

		}


		#region		Main

		[STAThread]
		private static void Main(string[] args) 
		{
			DigesterTest test = new DigesterTest();
			test.TestDigester();
			
			Console.WriteLine();
			Console.WriteLine("Press Enter to Continue");
			Console.ReadLine();
		}
		
		#endregion
		
	}
}
