/*
 * Builds CSS rule text for exported reports and exposes the class names used in those rules. Each
 * Get*Classes method takes style declaration strings from the caller and returns a block of rules,
 * one per line ending in CRLF. The block starts with a grouped selector carrying the shared base
 * style, followed by one rule per class carrying its own styles. In CSS, later rules of equal
 * specificity win, so the per-class rules can override the base style. All formatting uses the
 * invariant culture, and no method keeps state between calls.
 */
using System.Globalization;

namespace DORVERIO.Developer.Infrastructure.Data
{
	public static class ExportClasses
	{
		/// <summary>
		/// Element selector rule: a leading space, the selector, then the styles inside braces. The
		/// doubled braces are escaped literal braces, so {{{1}}} yields {styles}. Example: ("td",
		/// "padding: 2px;") gives " td {padding: 2px;}" followed by CRLF.
		/// </summary>
		const string _elementClassTemplate = " {0} {{{1}}}\r\n";
		/// <summary>
		/// Same shape as the element template, but the name gets a leading dot, which makes it a
		/// class selector.
		/// </summary>
		const string _classTemplate = " .{0} {{{1}}}\r\n";
		const string _body = "body";
		const string _table = "table";
		const string _tr = "tr";
		const string _td = "td";
		const string _img = "img";
		const string _div = "div";
		const string _spacing = "spacing";
		const string _spacer = "spacer";
		const string _pageHeader = "pageHeader";
		const string _pageHeaderLeft = "pageHeaderLeft";
		const string _varTableHeader = "varTableHeader";
		const string _varTableHeaderAlt = "varTableHeaderAlt";
		const string _tableHeader = "tableHeader";
		const string _tableHeaderAlt = "tableHeaderAlt";
		const string _varData = "varData";
		const string _varDataAlt = "varDataAlt";
		const string _tableData = "tableData";
		const string _tableDataAlt = "tableDataAlt";
		const string _tableDataSpacing = "tableDataSpacing";
		const string _tableDataAltSpacing = "tableDataAltSpacing";
		const string _tableFooterHeader = "tableFooterHeader";
		const string _varTotal = "varTotal";
		const string _total = "total";
		const string _totalSpacing = "totalSpacing";
		const string _footer = "footer";
		const string _footerData = "footerData";
		const string _format = "format";
		const string _varFormat = "varFormat";
		/// <summary>
		/// Returned by TableCellLastInGroup. It is a suffix, not a full class name, and none of the
		/// Get methods here emits a rule for it.
		/// </summary>
		const string _LGsuffix = "LG";
		const string _blank = "blank";

		/// <summary>
		/// The properties below only expose the constant names. The body, table, tr, td, img and
		/// div names are HTML element names, which suit the unprefixed template of GetElementClass.
		/// The rest are class names.
		/// </summary>
		public static string Body
		{
			get { return _body; }
		}

		public static string TableClassName
		{
			get { return _table; }
		}

		public static string TableRowClassName
		{
			get { return _tr; }
		}

		public static string TableCellClassName
		{
			get { return _td; }
		}

		public static string ImageClassName
		{
			get { return _img; }
		}

		public static string Div
		{
			get { return _div; }
		}

		public static string Spacing
		{
			get { return _spacing; }
		}

		public static string Spacer
		{
			get { return _spacer; }
		}

		public static string PageHeader
		{
			get { return _pageHeader; }
		}

		public static string PageHeaderLeft
		{
			get { return _pageHeaderLeft; }
		}

		public static string VarTableHeader
		{
			get { return _varTableHeader; }
		}

		public static string VarTableHeaderAlt
		{
			get { return _varTableHeaderAlt; }
		}

		public static string TableHeader
		{
			get { return _tableHeader; }
		}

		public static string TableHeaderAlt
		{
			get { return _tableHeaderAlt; }
		}

		public static string VarData
		{
			get { return _varData; }
		}

		public static string VarDataAlt
		{
			get { return _varDataAlt; }
		}
		
		public static string TableDataSpacing
		{
			get { return _tableDataSpacing; }
		}

		public static string TableDataAltSpacing
		{
			get { return _tableDataAltSpacing; }
		}

		public static string TableData
		{
			get { return _tableData; }
		}
		
		public static string TableDataAlt
		{
			get { return _tableDataAlt; }
		}

		public static string TableFooterHeader
		{
			get { return _tableFooterHeader; }
		}

		public static string VarTotal
		{
			get { return _varTotal; }
		}

		public static string Total
		{
			get { return _total; }
		}

		public static string TotalSpacing
		{
			get { return _totalSpacing; }
		}

		public static string Footer
		{
			get { return _footer; }
		}

		public static string FooterData
		{
			get { return _footerData; }
		}

		public static string VarFormat
		{
			get { return _varFormat; }
		}

		public static string Format
		{
			get { return _format; }
		}

		public static string Blank
		{
			get { return _blank; }
		}

		public static string TableCellLastInGroup
		{
			get { return _LGsuffix; }
		}

		/// <summary>
		/// Formats styles as a composite format string with extras as its arguments, then wraps the
		/// result in the element template. Because styles always passes through string.Format,
		/// literal braces in it must be doubled and every placeholder index must exist in extras,
		/// or a FormatException is thrown. Example: ("img", "width: {0}px;", "40") gives " img
		/// {width: 40px;}" followed by CRLF.
		/// </summary>
		public static string GetElementClass(string className, string styles, params string[] extras)
		{
			return string.Format(CultureInfo.InvariantCulture, _elementClassTemplate,
				className, string.Format(CultureInfo.InvariantCulture, styles, extras));
		}

		/// <summary>
		/// Same as GetElementClass but uses the class template. Every per-class rule below is built
		/// through this method, so the brace rule applies to every style string those methods
		/// receive except baseStyle.
		/// </summary>
		public static string GetClass(string className, string styles, params string[] extras)
		{
			return string.Format(CultureInfo.InvariantCulture, _classTemplate,
				className, string.Format(CultureInfo.InvariantCulture, styles, extras));
		}


		/// <summary>
		/// Emits three rules in this order: a group giving both page header classes baseStyle, then
		/// the pageHeader rule, then the pageHeaderLeft rule. Each class's own styles therefore
		/// follow the shared ones and can override them.
		/// </summary>
		public static string GetPageHeaderClasses(string baseStyle, string header, string headerLeft)

		{
			// baseStyle is inserted as a format argument rather than as a format string, so any
			// braces in it are copied as they are.
			string allClass = string.Format(CultureInfo.InvariantCulture, " .{0}, .{1} {{{2}}}\r\n",
				_pageHeader, _pageHeaderLeft, baseStyle);

			return string.Format(CultureInfo.InvariantCulture, "{0}{1}{2}",
				allClass, GetClass(_pageHeader, header), GetClass(_pageHeaderLeft, headerLeft));
		}

		/// <summary>
		/// Same pattern for the four table header classes. One group rule carries baseStyle, then
		/// varTableHeader, varTableHeaderAlt, tableHeader and tableHeaderAlt each get their own
		/// rule, in that order.
		/// </summary>
		public static string GetTableHeaderClasses(string baseStyle, string varHeader, string varHeaderAlt, string header, string headerAlt)
		{
			string allClass = string.Format(CultureInfo.InvariantCulture, " .{0}, .{1}, .{2}, .{3} {{{4}}}\r\n",
				_varTableHeader, _varTableHeaderAlt, _tableHeader, _tableHeaderAlt, baseStyle);

			string varClass = string.Format(CultureInfo.InvariantCulture, "{0}{1}",
				GetClass(_varTableHeader, varHeader), GetClass(_varTableHeaderAlt, varHeaderAlt));
			string colClass = string.Format(CultureInfo.InvariantCulture, "{0}{1}",
				GetClass(_tableHeader, header), GetClass(_tableHeaderAlt, headerAlt));

			return string.Format(CultureInfo.InvariantCulture, "{0}{1}{2}",
				allClass, varClass, colClass);
		}

		/// <summary>
		/// Emits the group rule for the eight data and footer classes, then the rules for those
		/// classes, then the varFormat, format and spacer rules. varFormat, format and spacer are
		/// not in the group selector, so they never receive baseStyle.
		/// </summary>
		public static string GetDataClasses(string baseStyle, string varData, string varDataAlt, string data, string dataAlt, 
			string dataSpacing, string dataAltSpacing, string tableFooterHeader, string footerData, string formatVar, string formatData, string spacer)
		{
			string allClass = string.Format(CultureInfo.InvariantCulture, " .{0}, .{1}, .{2}, .{3}, .{4}, .{5}, .{6}, .{7} {{{8}}}\r\n",
				_varData, _varDataAlt, _tableData, _tableDataAlt, _tableDataSpacing, _tableDataAltSpacing, _tableFooterHeader, _footerData, baseStyle);

			string varClass = string.Format(CultureInfo.InvariantCulture, "{0}{1}",
				GetClass(_varData, varData), GetClass(_varDataAlt, varDataAlt));
			string colClass = string.Format(CultureInfo.InvariantCulture, "{0}{1}",
				GetClass(_tableData, data), GetClass(_tableDataAlt, dataAlt));

			string spacingClass = string.Format(CultureInfo.InvariantCulture, "{0}{1}",
				GetClass(_tableDataSpacing, dataSpacing), GetClass(_tableDataAltSpacing, dataAltSpacing));

			string tableFooterHeaderClass = GetClass(_tableFooterHeader, tableFooterHeader);
			string footerDataClass = GetClass(_footerData, footerData);

			string formatVarClass = GetClass(_varFormat, formatVar);
			string formatDataClass = GetClass(_format, formatData);

			string spacerClass = GetClass(_spacer, spacer);
			

			return string.Format(CultureInfo.InvariantCulture, "{0}{1}{2}{3}{4}{5}{6}{7}{8}",
				allClass, varClass, colClass, spacingClass,
				tableFooterHeaderClass, footerDataClass, formatVarClass, formatDataClass, spacerClass);
		}

		/// <summary>
		/// Produces the same rules as GetDataClasses, plus Star, Plus and Minus variants of the
		/// four table data classes and standalone Star, Plus and Minus classes. The variants are
		/// listed in the shared group selector, so they receive baseStyle as well.
		/// </summary>
		public static string GetExcelDataClasses(string baseStyle, string varData, string varDataAlt, string data, string dataAlt, 
			string dataSpacing, string dataAltSpacing, string tableFooterHeader, string footerData, string formatVar, string formatData, string spacer)
		{
			// Arguments {2} to {5} are each reused with Star, Plus and Minus appended, so this
			// single group lists 20 selectors from 9 arguments.
			string allClass = string.Format(CultureInfo.InvariantCulture,
				" .{0}, .{1}, .{2}, .{2}Star, .{2}Plus, .{2}Minus, .{3}, .{3}Star, .{3}Plus, .{3}Minus, .{4}, .{4}Star, .{4}Plus, .{4}Minus, .{5}, .{5}Star, .{5}Plus, .{5}Minus, .{6}, .{7} {{{8}}}\r\n",
				_varData, _varDataAlt, _tableData, _tableDataAlt, _tableDataSpacing, _tableDataAltSpacing, _tableFooterHeader, _footerData, baseStyle);

			string varClass = string.Format(CultureInfo.InvariantCulture, "{0}{1}",
				GetClass(_varData, varData), GetClass(_varDataAlt, varDataAlt));
			string colClass = string.Format(CultureInfo.InvariantCulture, "{0}{1}",
				GetClass(_tableData, data), GetClass(_tableDataAlt, dataAlt));

			string spacingClass = string.Format(CultureInfo.InvariantCulture, "{0}{1}",
				GetClass(_tableDataSpacing, dataSpacing), GetClass(_tableDataAltSpacing, dataAltSpacing));

			string tableFooterHeaderClass = GetClass(_tableFooterHeader, tableFooterHeader);
			string footerDataClass = GetClass(_footerData, footerData);

			string formatVarClass = GetClass(_varFormat, formatVar);
			string formatDataClass = GetClass(_format, formatData);

			string spacerClass = GetClass(_spacer, spacer);

			// Excel
			const string significanceStar = "font-weight: bold;";
			// These three declarations are fixed here rather than supplied by the caller.
			const string significancePlus = "font-weight: bold; color: green;";
			const string significanceMinus = "font-weight: bold; color: red;";

			// Standalone classes that carry only the fixed declaration, without any table data
			// styles.
			string Star = GetClass("Star", significanceStar);
			string Plus = GetClass("Plus", significancePlus);
			string Minus = GetClass("Minus", significanceMinus);

			// Each variant rule puts the fixed declaration first and the matching caller style
			// after it. When both set the same property, the caller's declaration comes later in
			// the block and wins. Example: data "color: blue;" gives " .tableDataPlus
			// {font-weight: bold; color: green; color: blue;}", which renders blue.
			string tableDataStarClass = GetClass(
				string.Format(CultureInfo.InvariantCulture, "{0}Star", _tableData),
				string.Format(CultureInfo.InvariantCulture, "{0} {1}", significanceStar, data)
				);

			string tableDataPlusClass = GetClass(
				string.Format(CultureInfo.InvariantCulture, "{0}Plus", _tableData),
				string.Format(CultureInfo.InvariantCulture, "{0} {1}", significancePlus, data)
				);

			string tableDataMinusClass = GetClass(
				string.Format(CultureInfo.InvariantCulture, "{0}Minus", _tableData),
				string.Format(CultureInfo.InvariantCulture, "{0} {1}", significanceMinus, data)
				);

			string tableDataAltStarClass = GetClass(
				string.Format(CultureInfo.InvariantCulture, "{0}Star", _tableDataAlt),
				string.Format(CultureInfo.InvariantCulture, "{0} {1}", significanceStar, dataAlt)
				);

			string tableDataAltPlusClass = GetClass(
				string.Format(CultureInfo.InvariantCulture, "{0}Plus", _tableDataAlt),
				string.Format(CultureInfo.InvariantCulture, "{0} {1}", significancePlus, dataAlt)
				);

			string tableDataAltMinusClass = GetClass(
				string.Format(CultureInfo.InvariantCulture, "{0}Minus", _tableDataAlt),
				string.Format(CultureInfo.InvariantCulture, "{0} {1}", significanceMinus, dataAlt)
				);

			string tableDataSpacingStarClass = GetClass(
				string.Format(CultureInfo.InvariantCulture, "{0}Star", _tableDataSpacing),
				string.Format(CultureInfo.InvariantCulture, "{0} {1}", significanceStar, dataSpacing)
				);

			string tableDataSpacingPlusClass = GetClass(
				string.Format(CultureInfo.InvariantCulture, "{0}Plus", _tableDataSpacing),
				string.Format(CultureInfo.InvariantCulture, "{0} {1}", significancePlus, dataSpacing)
				);

			string tableDataSpacingMinusClass = GetClass(
				string.Format(CultureInfo.InvariantCulture, "{0}Minus", _tableDataSpacing),
				string.Format(CultureInfo.InvariantCulture, "{0} {1}", significanceMinus, dataSpacing)
				);

			string tableDataAltSpacingStarClass = GetClass(
				string.Format(CultureInfo.InvariantCulture, "{0}Star", _tableDataAltSpacing),
				string.Format(CultureInfo.InvariantCulture, "{0} {1}", significanceStar, dataAltSpacing)
				);

			string tableDataAltSpacingPlusClass = GetClass(
				string.Format(CultureInfo.InvariantCulture, "{0}Plus", _tableDataAltSpacing),
				string.Format(CultureInfo.InvariantCulture, "{0} {1}", significancePlus, dataAltSpacing)
				);

			string tableDataAltSpacingMinusClass = GetClass(
				string.Format(CultureInfo.InvariantCulture, "{0}Minus", _tableDataAltSpacing),
				string.Format(CultureInfo.InvariantCulture, "{0} {1}", significanceMinus, dataAltSpacing)
				);

			// In the returned text, the twelve variant rules come after the plain data and format
			// rules and before the standalone Star, Plus and Minus rules. The spacer rule is still
			// last.
			string sigSymbols = string.Format(CultureInfo.InvariantCulture, "{0}{1}{2}",
				Star, Plus, Minus);
			string classData = string.Format(CultureInfo.InvariantCulture, "{0}{1}{2}{3}{4}{5}{6}{7}{8}{9}{10}{11}",
				tableDataStarClass, tableDataPlusClass, tableDataMinusClass, 
				tableDataAltStarClass, tableDataAltPlusClass, tableDataAltMinusClass, 
				tableDataSpacingStarClass, tableDataSpacingPlusClass, tableDataSpacingMinusClass, 
				tableDataAltSpacingStarClass, tableDataAltSpacingPlusClass, tableDataAltSpacingMinusClass);

			// End Excel

			return string.Format(CultureInfo.InvariantCulture, "{0}{1}{2}{3}{4}{5}{6}{7}{8}{9}{10}",
				allClass, varClass, colClass, spacingClass,
				tableFooterHeaderClass, footerDataClass, formatVarClass, formatDataClass, classData, sigSymbols, spacerClass);
		}

		/// <summary>
		/// Same pattern for varTotal, total and totalSpacing: a group rule with baseStyle, then one
		/// rule per class with its own styles.
		/// </summary>
		public static string GetTotalClasses(string baseStyle, string varTotal, string total, string totalSpacing)
		{
			string allClass = string.Format(CultureInfo.InvariantCulture, " .{0}, .{1}, .{2} {{{3}}}\r\n",
				_varTotal, _total, _totalSpacing, baseStyle);

			string totalClasses = string.Format(CultureInfo.InvariantCulture, "{0}{1}{2}",
				GetClass(_varTotal, varTotal), GetClass(_total, total), GetClass(_totalSpacing, totalSpacing));

			return string.Format(CultureInfo.InvariantCulture, "{0}{1}",
				allClass, totalClasses);
		}

		/// <summary>
		/// The footer class gets a single rule with no shared base style.
		/// </summary>
		public static string GetPageFooterClasses(string footer)
		{
			return GetClass(_footer, footer);
		}
	}
}
