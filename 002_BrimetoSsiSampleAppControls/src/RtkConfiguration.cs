/*
 * Converts one RTK configuration (a name, a link parameter object and a correction data source
 * object) to and from XML. Writing puts Name in an attribute, then one element per object carrying
 * a Type attribute and one child element for each public property of enum, primitive, decimal or
 * string type. Reading needs the reader to be an XmlConfigurationReader: its survey object creates
 * the concrete objects from the Type attributes, and reflection then sets their properties from
 * child elements with matching names. Exceptions in reading or writing are caught and dropped, so
 * a bad document leaves the object only partly filled.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Brimeto.Ssi.Interfaces.Gnss.Rtk;

namespace Brimeto.Ssi.SampleApp.Controls
{
	public class RtkConfiguration : IXmlSerializable
	{
		public string Name { get; set; }
		public ILinkParameter LinkParameter { get; set; }
		public ICorrectionDataSource CorrectionDataSource { get; set; }

		public RtkConfiguration()
		{
		}

		public RtkConfiguration(string name, ILinkParameter linkParameter, ICorrectionDataSource correctionDataSource)
		{
			Name = name;
			LinkParameter = linkParameter;
			CorrectionDataSource = correctionDataSource;
		}

		#region IXmlSerializable Member

		public XmlSchema GetSchema()
		{
			return null;
		}

		public void ReadXml(XmlReader reader)
		{
			try
			{
				// The reader is still on the RtkConfiguration start element here, so its attribute
				// is read before the subtree is entered.
				Name = reader.GetAttribute("Name");
				var configurationReader = reader as XmlConfigurationReader;
				// With any other reader the nested objects are not read and keep their current
				// values, null for a new instance.
				if (configurationReader != null)
				{
					// ReadSubtree bounds the search in ReadSubTree to this element, so it cannot
					// run into the next configuration.
					ReadSubTree(reader.ReadSubtree(), configurationReader.Rtk);
				}

				// Read the remaining element in the surrounding element
				reader.ReadToNextSibling("RtkConfiguration");
				reader.ReadEndElement();
			}
			catch (Exception)
			{
			}
		}
		
		private void ReadSubTree(XmlReader reader, ISsiRtkSurvey ssiRtkSurvey)
		{
			// Without a Type attribute the property is left unchanged.
			reader.ReadToFollowing("LinkParameter");
			var linkTypeString = reader.GetAttribute("Type");
			if (linkTypeString != null)
			{
				// Enum.Parse throws on an unknown name, and ReadXml's catch then ends reading.
				var linkType = (LinkParameterType)Enum.Parse(typeof(LinkParameterType), linkTypeString);
				LinkParameter = ssiRtkSurvey.CreateLinkParameter(linkType);
				// Once the subtree is fully read, this reader sits at the end of LinkParameter, so
				// the sibling search below can reach CorrectionDataSource.
				ReadObject(reader.ReadSubtree(), LinkParameter);
			}

			reader.ReadToNextSibling("CorrectionDataSource");
			var dataSourceTypeString = reader.GetAttribute("Type");
			if (dataSourceTypeString != null)
			{
				var dataSourceType = (CorrectionDataSourceType)Enum.Parse(typeof(CorrectionDataSourceType), dataSourceTypeString);
				CorrectionDataSource = ssiRtkSurvey.CreateCorrectionDataSource(dataSourceType);
				ReadObject(reader.ReadSubtree(), CorrectionDataSource);
			}
		}

		/// <summary>
		/// Visits every node of the subtree and matches its local name to a public property with a
		/// public setter. For example, `&lt;Port&gt;5&lt;/Port&gt;` on an int property Port goes
		/// through Int32Converter and sets 5. Names with no matching property are skipped.
		/// </summary>
		private static void ReadObject(XmlReader reader, object propertyObject)
		{
			do
			{
				var prop = propertyObject.GetType().GetProperty(reader.LocalName);
				if (prop != null)
				{
					var setMethodInfo = prop.GetSetMethod();
					// Empty elements are skipped, so a property written as null keeps the value
					// the created object starts with.
					if (setMethodInfo != null && !reader.IsEmptyElement)
					{
						// ReadString leaves the reader on the end tag, so the loop's Read moves
						// past this element.
						var propValueString = reader.ReadString();
						var propType = prop.PropertyType;

						TypeConverter tc = TypeDescriptor.GetConverter(propType);
						// A value the converter cannot parse throws, which stops the whole read.
						object propValue = tc.ConvertFromInvariantString(propValueString);

						prop.SetValue(propertyObject, propValue, null);
					}
				}
			} while (reader.Read());
		}

		/// <summary>
		/// XmlSerializer has already opened the RtkConfiguration element. If either object is null,
		/// the exception is swallowed and the rest is not written.
		/// </summary>
		public void WriteXml(XmlWriter writer)
		{
			try
			{
				writer.WriteAttributeString("Name", Name);
				writer.WriteStartElement("LinkParameter");
				writer.WriteAttributeString("Type", LinkParameter.Type.ToString());
				WriteProperty(writer, LinkParameter);
				writer.WriteEndElement();

				writer.WriteStartElement("CorrectionDataSource");
				writer.WriteAttributeString("Type", CorrectionDataSource.Type.ToString());
				WriteProperty(writer, CorrectionDataSource);
				writer.WriteEndElement();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Reflects over every public property, but only simple types are written. A DateTime or
		/// nested-object property is left out, so reading cannot restore it.
		/// </summary>
		private static void WriteProperty(XmlWriter writer, object propertyObject)
		{
			var fields = propertyObject.GetType().GetProperties();
			foreach (var field in fields)
			{
				var getMethodInfo = field.GetGetMethod();
				var propValue = getMethodInfo.Invoke(propertyObject, new object[] {});
				if (getMethodInfo.ReturnType.IsEnum || getMethodInfo.ReturnType.IsPrimitive || 
					getMethodInfo.ReturnType == typeof(decimal) || getMethodInfo.ReturnType == typeof(string))
				{
					writer.WriteStartElement(field.Name);
					if (propValue != null)
					{
						// Written with the invariant culture, as reading uses it, so decimals
						// round-trip under a comma-decimal culture.
						writer.WriteString(Convert.ToString(propValue, CultureInfo.InvariantCulture));
					}
					writer.WriteEndElement();
				}
			}
		}

		#endregion
		
		/// <summary>
		/// Returns Name, or an empty string when Name is null.
		/// </summary>
		public override string ToString()
		{
			return Name ?? "";
		}
	}
}
