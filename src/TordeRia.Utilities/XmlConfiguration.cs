using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Xml;

namespace TordeRia.Utilities;

/// <summary>
/// A configuration file of sections holding keyed values: &lt;Configuration&gt;&lt;Section&gt;&lt;Key&gt;value&lt;/Key&gt;...
/// </summary>
public class XmlConfiguration
{
	private readonly XmlDocument document_ = new XmlDocument();

	/// <summary>
	/// Opens the configuration in the given file; a missing file is an empty configuration.
	/// </summary>
	public XmlConfiguration(string fileName)
	{
		FileName = fileName;
		if (File.Exists(fileName))
			document_.Load(fileName);
		else
			document_.AppendChild(document_.CreateElement("Configuration"));
	}

	/// <summary>
	/// Gets the name of the configuration file.
	/// </summary>
	public string FileName { get; }

	/// <summary>
	/// Gets a setting by a specification "[Section][Key][Optional]default"; the default is used when the file lacks the key.
	/// </summary>
	public XmlSetting<T> GetSetting<T>(string specification)
	{
		var parts = specification.Split(new[] { ']' }, 4);
		string section = parts[0].TrimStart('['), key = parts[1].TrimStart('[');
		var defaultValue = parts.Length > 3 ? parts[3] : parts[2].TrimStart('[');
		return new XmlSetting<T>(this, section, key, defaultValue);
	}

	internal XmlElement Find(string section, string key, bool create)
	{
		var root = document_.DocumentElement;
		var sectionNode = root[section];
		if (sectionNode == null && create)
			sectionNode = (XmlElement)root.AppendChild(document_.CreateElement(section));
		var keyNode = sectionNode?[key];
		if (keyNode == null && create)
			keyNode = (XmlElement)sectionNode.AppendChild(document_.CreateElement(key));
		return keyNode;
	}

	internal void Save()
	{
		document_.Save(FileName);
	}
}

/// <summary>
/// One value of an <see cref="XmlConfiguration"/>.
/// </summary>
public class XmlSetting<T>
{
	private readonly XmlConfiguration configuration_;
	private readonly string section_;
	private readonly string key_;
	private readonly string default_;

	internal XmlSetting(XmlConfiguration configuration, string section, string key, string defaultValue)
	{
		configuration_ = configuration;
		section_ = section;
		key_ = key;
		default_ = defaultValue;
	}

	/// <summary>
	/// Gets whether the configuration file holds the key.
	/// </summary>
	public bool ExistsInConfiguration
	{
		get { return configuration_.Find(section_, key_, false) != null; }
	}

	/// <summary>
	/// Gets whether the value (from the file, else the default) converts to the setting's type.
	/// </summary>
	public bool IsValid
	{
		get
		{
			try
			{
				Convert();
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}
	}

	/// <summary>
	/// Gets or sets the value; setting it writes the configuration file.
	/// </summary>
	public T Value
	{
		get { return Convert(); }
		set
		{
			configuration_.Find(section_, key_, true).InnerText = System.Convert.ToString(value, CultureInfo.InvariantCulture);
			configuration_.Save();
		}
	}

	private T Convert()
	{
		var node = configuration_.Find(section_, key_, false);
		return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(node != null ? node.InnerText : default_);
	}
}
