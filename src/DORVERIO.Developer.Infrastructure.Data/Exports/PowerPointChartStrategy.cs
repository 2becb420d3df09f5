#region

using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Infrastructure.Data.Exports.Charts;

#endregion

namespace DORVERIO.Developer.Infrastructure.Data.Exports
{
	/// <summary>
	/// Puts the charts of a result onto PowerPoint slides as pictures (pasted from the clipboard),
	/// one slide per chart; the result tells the document creator that a chart was added.
	/// </summary>
	public class PowerPointChartStrategy : ChartExportStrategy
	{
		private readonly PowerPointDocumentCreator _documentCreator;

		public PowerPointChartStrategy(IDocumentCreator documentCreator)
			: base(new ImageChartCreator())
		{
			// This is null for any other creator, and Export then returns null.
			_documentCreator = documentCreator as PowerPointDocumentCreator;
		}

		public override object Export(INavigationService navigationService, IExportable exportItem)
		{
			var images = base.Export(navigationService, exportItem) as ICollection<Image>;
			if (images == null || images.Count == 0 || _documentCreator == null) return null;

			bool first = true;
			foreach (Image image in images)
			{
				// The first chart goes onto the current slide and each further chart onto a new
				// one.
				if (!first) _documentCreator.NewPage();
				first = false;
				var slide = _documentCreator.CurrentPowerPointPage();
				// This stops at the first missing slide. Charts already pasted stay and null is
				// returned.
				if (slide == null) return null;
				var png = new System.IO.MemoryStream();
				image.Save(png, System.Drawing.Imaging.ImageFormat.Png);
				var data = new DataObject();
				data.SetImage(image);
				data.SetData("PNG", false, png); // Mono's clipboard gives the picture back only in this form
				// This replaces the clipboard for each chart. Paste takes whatever the clipboard
				// holds at that moment.
				Clipboard.SetDataObject(data);
				slide.Shapes.Paste();
			}
			return exportItem.Title;
		}
	}
}
