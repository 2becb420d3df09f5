/*
 * Converts DevExpress chart palettes to and from a plain form that holds a name and a list of
 * two-colour entries, and looks up a built-in palette by name. GetSerializablePalette copies each
 * entry's Color and Color2 into a SerializablePaletteEntry, and GetPalette builds a new Palette
 * from those entries in the same order. Color and Color2 are read-only, so the colour-string
 * properties are the only way to change an entry's colours after it is built.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraCharts;

namespace DORVERIO.Developer.Infrastructure.Data.Exports
{
	/// <summary>
	/// Encapsulates operation with palettes in order to customize color values using the ColorPicker widget
	/// </summary>
	public static class SerializablePaletteHelper
	{
		/// <summary>
		/// 
		/// </summary>
		/// <param name="palette"></param>
		/// <returns></returns>
		public static SerializablePalette GetSerializablePalette(Palette palette)
		{
			if (palette == null) throw new ArgumentNullException("palette");

			SerializablePalette serializablePalette = new SerializablePalette(palette.Name);
			// The palette is enumerated through CollectionBase, so every item must be a
			// PaletteEntry or the cast throws.
			foreach (PaletteEntry source in (System.Collections.CollectionBase) palette)
			{
				SerializablePaletteEntry serializablePaletteEntry =
					new SerializablePaletteEntry(source.Color, source.Color2);
				serializablePalette.List.Add(serializablePaletteEntry);
			}
			return serializablePalette;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="serializablePalette"></param>
		/// <returns></returns>
		public static Palette GetPalette(SerializablePalette serializablePalette)
		{
			if (serializablePalette == null) throw new ArgumentNullException("serializablePalette");

			Palette palette = new Palette(serializablePalette.Name);
			foreach (SerializablePaletteEntry serializablePaletteEntry in serializablePalette.List)
			{
				PaletteEntry paletteEntry = new PaletteEntry(serializablePaletteEntry.Color, serializablePaletteEntry.Color2);
				palette.Add(paletteEntry);
			}
			return palette;
		}

		/// <summary>
		/// Gets predefined or default palette.
		/// </summary>
		/// <param name="name">Name of palette</param>
		/// <returns>Predefined or default palette.</returns>
		public static Palette GetPredefinedPalette(string name)
		{
			Palette result = null;
			// A ChartControl is created only to read its palette repository and is disposed by the
			// using block; the name must match exactly.
			using (ChartControl chartControl = new ChartControl())
			{
				foreach (string paletteName in chartControl.PaletteRepository.PaletteNames)
				{
					if (paletteName == name)
					{
// ReSharper disable once PossibleNullReferenceException
						result = chartControl.PaletteRepository[paletteName];
						break;
					}
				}
			}
			// An unknown or null name falls back to the Apex palette, so the method never returns
			// null.
			if (result == null)
			{
// ReSharper disable once RedundantAssignment
				result = Palettes.Apex;
			}
			return result;
		}
	}

	/// <summary></summary>
	public class SerializablePalette
	{
		private readonly List<SerializablePaletteEntry> _list = new List<SerializablePaletteEntry>();

		/// <summary></summary>
		public SerializablePalette()
		{
		}

		/// <summary></summary>
		/// <param name="name">Name</param>
		public SerializablePalette(string name)
		{
			_name = name;
		}

		/// <summary>
		/// Empty by default, for instances made with the parameterless constructor.
		/// </summary>
		private string _name = "";

		/// <summary></summary>
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		/// <summary></summary>
		public ICollection<SerializablePaletteEntry> List
		{
			get { return _list; }
		}
	}

	/// <summary></summary>
	public class SerializablePaletteEntry
	{
		private Color _color;
		private Color _color2;

		/// <summary></summary>
		public SerializablePaletteEntry()
		{
		}

		/// <summary></summary>
		/// <param name="color">Palette's color.</param>
		/// <param name="color2">Second color for palette entry.</param>
		public SerializablePaletteEntry(Color color, Color color2)
		{
			_color = color;
			_color2 = color2;
		}

        /// <summary>
        /// 
        /// </summary>
		public string ColorString
		{
			// Converts with the invariant culture, so the string is the same whatever the current
			// culture; the setter parses it back through Template.ConvertToColorFromString.
			get { return TypeDescriptor.GetConverter(typeof (Color)).ConvertToInvariantString(_color); }
			set
			{
				_color = Template.ConvertToColorFromString(value);
			}
		}

        /// <summary>
        /// 
        /// </summary>
		public string ColorString2
		{
			get { return TypeDescriptor.GetConverter(typeof (Color)).ConvertToInvariantString(_color2); }
			set
			{
				_color2 = Template.ConvertToColorFromString(value);
			}
		}

		/// <summary></summary>
		public Color Color
		{
			get { return _color; }
		}

		/// <summary></summary>
		public Color Color2
		{
			get { return _color2; }
		}
	}
}
