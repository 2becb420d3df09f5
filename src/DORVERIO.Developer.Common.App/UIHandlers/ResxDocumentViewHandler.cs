using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using System.Xml;
using DORVERIO.Developer.Common.UI.Controls;
using DORVERIO.Developer.Common.UI.Controls.ResourceEditor;
using DORVERIO.Developer.Infrastructure.Explorer;

// ReSharper disable CheckNamespace
namespace DORVERIO.Developer.Common.App.UIHandlers

// ReSharper restore CheckNamespace
{
	/// <summary>
	/// Interacts with the front-end for <see cref="ResourceDocumentView"/>.
	/// </summary>
	public class ResxDocumentViewHandler : DocumentViewHandler, IResxDocumentViewHandler
	// ------------------------------------------------------------------------------
	{
		#region Methods
		/// <summary>
		/// Creates a <see cref="UserControl"/> to be used as an editor for 
		/// the <see cref="IExplorerView"/>.
		/// </summary>
		/// <param name="document">The owning <see cref="IExplorerView"/>;
		/// though this should always be *this*.</param>
		/// <returns>Returns <see cref="UserControl"/>.</returns>
		public override UserControl CreateEditor(IExplorerView document)
		// ----------------------------------------------
		{
			DataTable resxTable = ResourceData(document as Document);

			return new ResourceEditor(resxTable);
		}

		/// <summary>
		/// Save the <paramref name="resxTable"/> to the <b>document</b>.
		/// </summary>
		/// <param name="document">The <see cref="IExplorerView"/> to save to.</param>
		/// <param name="resxTable">The <see cref="DataTable"/> to save.</param>
		/// <returns>True if the operation succeeded, false otherwise.</returns>
		public bool Save(IExplorerView document,
				DataTable resxTable)
		// ----------------------------------------------
		{
			bool result = false;

			Document doc = document as Document;
			if (doc != null)
			{
				doc.Save(ResourceString(resxTable, doc.TextEncoding));
				result = true;
			}

			return result;
		}

		/// <summary>
		/// Save the <paramref name="resxTable"/> to the <b>saveTo</b>.
		/// </summary>
		/// <param name="saveTo">The <see cref="IExplorerView"/> to save to.</param>
		/// <param name="resxTable">The <see cref="DataTable"/> to save.</param>
		/// <param name="textEncoding">The file encoding method.</param>
		/// <returns>True if the operation succeeded, false otherwise.</returns>
		public bool SaveAs(IExplorerView saveTo,
				DataTable resxTable,
				System.Text.Encoding textEncoding)
		// ----------------------------------------------
		{
			bool result = false;

			Document doc = saveTo as Document;
			if (doc != null)
			{
				string resourceFile = ResourceString(resxTable, textEncoding);
				if (doc.IsOpen)
				{
					doc.Save(resourceFile, textEncoding);
				}
				else
				{
					doc.Open();
					doc.Save(resourceFile, textEncoding);
					doc.Close();
				}
				result = true;
			}
			return result;
		}
		#endregion Methods
		#region Private static attributes
		/// <summary>
		/// Default properties table
		/// </summary>
		private static DataTable DefaultTable()
		{
			DataTable result = new DataTable("resources");
			bool success = false;
			try
			{
				result.Locale = CultureInfo.InvariantCulture;
				result.Columns.Add("Name", typeof(string));
				result.Columns.Add("Value", typeof(string));
				result.Columns.Add("Comment", typeof(string));
				success = true;
			}
			finally
			{
				if (success == false) result.Dispose();
			}
			return result;
		}
		private static DataTable ResourceData(Document doc)
		{
			DataTable result = DefaultTable();
			if (doc != null)
			{
				try
				{
					XmlReaderSettings settings = new XmlReaderSettings();
					settings.DtdProcessing = DtdProcessing.Ignore;
					settings.XmlResolver = null;
					using (XmlReader reader = XmlReader.Create(doc.LocalPath, settings))
					{
						XmlDocument resx = new XmlDocument();
						resx.PreserveWhitespace = true;
						resx.XmlResolver = null;
						resx.Load(reader);
						// Read the text of each entry as written; entries stored as serialized or typed objects are not materialized:
						// the table holds text, so they are kept as written, to be saved with the table.
						foreach (XmlNode dataNode in resx.DocumentElement.SelectNodes("data"))
						{
							XmlElement data = dataNode as XmlElement;
							bool kept = data != null && (data.HasAttribute("mimetype") || data.HasAttribute("type"));
							if (kept) result.ExtendedProperties[data.GetAttribute("name")] = data.OuterXml;
							if (data == null || kept) continue;
							XmlNode value = data.SelectSingleNode("value");
							XmlNode comment = data.SelectSingleNode("comment");
							result.Rows.Add(new object[] {
								data.GetAttribute("name"),
								value == null ? string.Empty : value.InnerText,
								comment == null ? string.Empty : comment.InnerText });
						}
					}
				}
				catch
				{
					// Ignore resources that cannot be read.
				}
				result.Rows.Add(new object[] { string.Empty, string.Empty, string.Empty });
				doc.Open();
			}

			return result;
		}
		private static string ResourceString(DataTable resourceTable, System.Text.Encoding encoding)
		{
			string result = string.Empty;

			//Builder contains our resource file string representation
			StringWriter stringWriter = new StringWriter(CultureInfo.InvariantCulture);
			ResXResourceWriter resX = null;
			try
			{
				resX = new ResXResourceWriter(stringWriter);

				//update resource collection with our limited set of data
				try
				{
					foreach (DataRow row in resourceTable.Rows)
					{
						if ((row["name"] as string ?? string.Empty).Trim().Length > 0)
						{
							ResXDataNode node = new ResXDataNode((string)row["Name"], row["Value"] as string ?? string.Empty);
							node.Comment = row["Comment"] as string ?? string.Empty;
							resX.AddResource(node);
						}
					}
				}
				catch
				{
				}
				resX.Generate();

				// get a string representation of our resource file, declared in the encoding that it is written in, with the entries kept as read
				result = stringWriter.ToString().Replace("encoding=\"utf-16\"?>", "encoding=\"" + encoding.WebName + "\"?>");
				foreach (string kept in resourceTable.ExtendedProperties.Values) result = result.Insert(result.LastIndexOf("</root>", StringComparison.Ordinal), kept);
			}
			finally
			{
				//close
				if (resX == null) stringWriter.Dispose();
				else resX.Dispose();
			}
			return result;
		}
		#endregion Private static attributes
	}
}
