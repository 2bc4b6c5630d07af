using System;
using System.Xml;
using System.Reflection;
using System.Globalization;
using System.Collections.Generic;

namespace Dotnet.Commons.Xml.XmlDigester
{
	/// <summary>
	/// Builds objects from an XML file by rules bound to element patterns. A pattern is either the
	/// path of an element from the root, such as "ordersHistory/order", or "*/" followed by the end
	/// of such paths, such as "*/order", for that element at any depth. An element takes the rules
	/// of its exact path when it has any, else those of the longest "*/" pattern that its path ends
	/// with; they run in the order they were added at the element's start, and in the reverse order
	/// at its end.
	/// </summary>
	public class Digester
	{
		private enum RuleKind { ObjectCreate, SetProperties, PropertySetter, SetNext }

		/// <summary>
		/// A rule: its kind, and the type to create or the property or method it names.
		/// </summary>
		private class Rule
		{
			public RuleKind Kind;
			public Type Type;
			public string Name;

			public Rule(RuleKind kind, Type type, string name)
			{
				this.Kind = kind;
				this.Type = type;
				this.Name = name;
			}
		}

		private Dictionary<string, List<Rule>> rules = new Dictionary<string, List<Rule>>();
		private List<object> stack;
		private object root;

		private void AddRule(string pattern, Rule rule)
		{
			if (!rules.ContainsKey(pattern))
			{
				rules.Add(pattern, new List<Rule>());
			}
			rules[pattern].Add(rule);
		}

		/// <summary>
		/// At the start of a matching element, a new object of the type goes on top of the stack;
		/// at its end it comes off. The first object created is the result of <see cref="Parse"/>.
		/// </summary>
		public void AddObjectCreate(string pattern, Type type)
		{
			AddRule(pattern, new Rule(RuleKind.ObjectCreate, type, null));
		}

		/// <summary>
		/// Set the properties of the object on top of the stack from the attributes of a matching
		/// element, their names matched without regard to case.
		/// </summary>
		public void AddSetProperties(string pattern)
		{
			AddRule(pattern, new Rule(RuleKind.SetProperties, null, null));
		}

		/// <summary>
		/// At the end of a matching element, set its text into the property of the object on top
		/// of the stack.
		/// </summary>
		public void AddPropertySetter(string pattern, string property)
		{
			AddRule(pattern, new Rule(RuleKind.PropertySetter, null, property));
		}

		/// <summary>
		/// At the end of a matching element, give the object on top of the stack to the object
		/// below it, through the named method.
		/// </summary>
		public void AddSetNext(string pattern, string method)
		{
			AddRule(pattern, new Rule(RuleKind.SetNext, null, method));
		}

		/// <summary>
		/// Add the rules of a rules file: a root element holding one element a rule, such as
		/// &lt;object-create pattern="*/order" type="Namespace.Order, Assembly"/&gt;,
		/// &lt;set-properties pattern="*/order"/&gt;,
		/// &lt;property-setter pattern="*/order/total" property="Total"/&gt; and
		/// &lt;set-next pattern="*/order" method="AddOrder"/&gt;.
		/// </summary>
		public void Configure(string path)
		{
			XmlDocument document = new XmlDocument();
			document.Load(path);
			foreach (XmlNode node in document.DocumentElement.ChildNodes)
			{
				XmlElement rule = node as XmlElement;
				if (rule == null)
				{
					continue;
				}
				string pattern = rule.GetAttribute("pattern");
				switch (rule.Name)
				{
					case "object-create":
						AddObjectCreate(pattern, Type.GetType(rule.GetAttribute("type"), true));
						break;
					case "set-properties":
						AddSetProperties(pattern);
						break;
					case "property-setter":
						AddPropertySetter(pattern, rule.GetAttribute("property"));
						break;
					case "set-next":
						AddSetNext(pattern, rule.GetAttribute("method"));
						break;
					default:
						throw new XmlException("Unknown digester rule: " + rule.Name);
				}
			}
		}

		/// <summary>
		/// Read an XML file by the rules.
		/// </summary>
		/// <returns>the first object created, or null when none was</returns>
		public object Parse(string path)
		{
			XmlDocument document = new XmlDocument();
			document.Load(path);
			stack = new List<object>();
			root = null;
			Digest(document.DocumentElement, document.DocumentElement.Name);
			return root;
		}

		private void Digest(XmlElement element, string path)
		{
			List<Rule> matched = Match(path);
			foreach (Rule rule in matched)
			{
				Begin(rule, element);
			}
			foreach (XmlNode child in element.ChildNodes)
			{
				if (child is XmlElement)
				{
					Digest((XmlElement) child, path + "/" + child.Name);
				}
			}
			for (int i = matched.Count - 1; i >= 0; i--)
			{
				End(matched[i], element);
			}
		}

		private List<Rule> Match(string path)
		{
			if (rules.ContainsKey(path))
			{
				return rules[path];
			}
			string longest = null;
			foreach (string pattern in rules.Keys)
			{
				if (pattern.StartsWith("*/") && (longest == null || pattern.Length > longest.Length))
				{
					string tail = pattern.Substring(2);
					if (path == tail || path.EndsWith("/" + tail))
					{
						longest = pattern;
					}
				}
			}
			return longest == null ? new List<Rule>() : rules[longest];
		}

		private void Begin(Rule rule, XmlElement element)
		{
			if (rule.Kind == RuleKind.ObjectCreate)
			{
				object created = Activator.CreateInstance(rule.Type);
				if (root == null)
				{
					root = created;
				}
				stack.Add(created);
			}
			else if (rule.Kind == RuleKind.SetProperties)
			{
				foreach (XmlAttribute attribute in element.Attributes)
				{
					SetProperty(stack[stack.Count - 1], attribute.Name, attribute.Value);
				}
			}
		}

		private void End(Rule rule, XmlElement element)
		{
			if (rule.Kind == RuleKind.ObjectCreate)
			{
				stack.RemoveAt(stack.Count - 1);
			}
			else if (rule.Kind == RuleKind.PropertySetter)
			{
				SetProperty(stack[stack.Count - 1], rule.Name, element.InnerText.Trim());
			}
			else if (rule.Kind == RuleKind.SetNext)
			{
				object parent = stack[stack.Count - 2];
				parent.GetType().GetMethod(rule.Name).Invoke(parent, new object[] { stack[stack.Count - 1] });
			}
		}

		/// <summary>
		/// Set the property of that name, in any case, converting the text to its type; a name
		/// that no writable property has is passed over.
		/// </summary>
		private static void SetProperty(object target, string name, string value)
		{
			PropertyInfo property = target.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
			if (property != null && property.CanWrite)
			{
				property.SetValue(target, Convert.ChangeType(value, property.PropertyType, CultureInfo.InvariantCulture), null);
			}
		}
	}
}
