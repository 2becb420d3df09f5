/*
 * Drives PowerPoint through COM to build an export presentation. Initialize starts the
 * application, opens a presentation without a window, applies an optional template and creates a
 * titled placeholder slide. Add then puts each exported item on slides: grid-element lists become
 * native tables, HTML strings are pasted from the clipboard, and the slide that was current is
 * recorded with a title for the index. NewPage appends numbered blank slides, and Finish removes
 * the placeholder and can build hyperlinked index slides at the front. Save writes a copy; Show
 * opens the presentation for the user and then drops the COM references, so Save and slide sizing
 * only work before Show.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Infrastructure.Common;
using DORVERIO.Developer.Infrastructure.Common.Logging;
using DORVERIO.Developer.Infrastructure.Data.Services;

namespace DORVERIO.Developer.Infrastructure.Data.Exports
{
	/// <summary>
	/// Creates a powerpoint document
	/// </summary>
    public class PowerPointDocumentCreator : DocumentExportCreator
	{
		private const string _extension = "ppt";
	    /// <summary>
	    /// Name given to the placeholder slide; GenerateIndex deletes the first slide only while it
	    /// still has this name.
	    /// </summary>
	    private const string _initialSlideName = "initialslide";
		/// <summary>
		/// Tokens that GetText swaps in cell text: this one becomes a space, _newLine becomes a
		/// line break.
		/// </summary>
		private const string _spacer = "_spacer_";
		private const string _newLine = "newline";

		/// <summary>
		/// Page counter printed by AddPageNumber; Initialize resets it to 0, so the first slide
		/// made by NewPage shows 1.
		/// </summary>
		private int _pageNum;

        /// <summary>
        /// Fallback column and row limits for GetPageSize when the settings give zero or less;
        /// reading Version can shrink it to 25 by 25.
        /// </summary>
        private Size _maxPageSize = new Size(70, 70);
		private Microsoft.Office.Interop.PowerPoint.Application _application;
		private Presentations _presentations;
		private _Presentation _presentation;
		private Slides _slides;
		private Slide _powerPointCurrentSlide;
        private Slide _powerPointIndexSlide;
		private TextRange _textRange;
		
		private readonly Dictionary<IExportable, Dictionary<ExportObjectType, Slide>> _exportList =
			new Dictionary<IExportable, Dictionary<ExportObjectType, Slide>>();
		/// <summary>
		/// Maps the slide that was current when an item was added to its index text; a second Add
		/// while the same slide is current makes Dictionary.Add throw, which Add catches and
		/// reports as a failure.
		/// </summary>
		private Dictionary<Slide, string> _indexEntries = new Dictionary<Slide, string>();

		/// <summary>
		/// 
		/// </summary>
		public float Version
		{
			// Parses the application's version string with the current culture, then retries with
			// en-US if the result is not in (0, 100]; for example "16.0" under a culture with a
			// comma decimal separator reads as 160, is out of range, and the en-US retry gives 16.
			// Returns 0 when PowerPoint was not started.
			get
			{
				float version = 0;
				if (_application != null)
				{
                    if (!float.TryParse(_application.Version, out version))
                    {
                        version = 0;
                    }
                    if ((version <= 0) || (version > 100))
                    {
                        if(!float.TryParse(_application.Version, NumberStyles.Any, new CultureInfo("en-US"), out version))
                        {
                            version = 0;
                        }
                    }
                    Logger.Instance.Debug("PPT Version: {0}; parsed to: {1}", _application.Version, version);
                    // Side effect: for version 12 or later, a 70 by 70 test table is created and
                    // deleted on the current slide; if that throws, _maxPageSize drops to 25 by
                    // 25, which changes later GetPageSize results.
                    if ((version >= 12f) && (_powerPointCurrentSlide != null))
                    {
                        try
                        {
                            Shape t = _powerPointCurrentSlide.Shapes.AddTable(70, 70, 0, 0, 10, 10);
                            t.Delete();
                        }
                        catch (System.Exception)
                        {
                            _maxPageSize = new Size(25, 25);
                        }
                    }
				}
				return version;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		public override void Initialize()
		{
			// Start-up failures are only logged, never thrown, so later calls see whatever fields
			// were set before the failure.
			_pageNum = 0;

		    try
		    {
		        _application = new ApplicationClass();
		        if (_application == null)
		        {
		            Logger.Instance.LogError("Unable to start PowerPoint COM interface.");
		        }
		    }
		    catch (System.Exception ex)
		    {
		        Logger.Instance.LogError("Unable to start PowerPoint COM interface.");
                Logger.Instance.LogError(ex);
		    }

			if (_application != null)
			{
                try
                {
                    // Turns off PowerPoint's alert dialogs while the export is automated.
                    _application.DisplayAlerts = PpAlertLevel.ppAlertsNone;
                    _presentations = _application.Presentations;
                    // msoFalse creates the presentation without a window; Show opens one later
                    // with NewWindow.
                    _presentation = _presentations.Add(MsoTriState.msoFalse);
                    // The template is applied only if the file exists; errors while applying it
                    // are only logged as warnings.
                    if(System.IO.File.Exists(ExportService.Instance.CurrentSettings.PowerPointOutputTemplate))
                    {
                        try
                        {
                            _presentation.ApplyTemplate(ExportService.Instance.CurrentSettings.PowerPointOutputTemplate);
                        }
                        catch(System.Exception ex)
                        {
                            Logger.Instance.Warn("Apply Template error:");
                            Logger.Instance.Warn(ex);
                        }
                    }
                    _slides = _presentation.Slides;
                    // If the presentation has exactly one slide at this point, it is deleted so
                    // that the placeholder added next is the only slide; with more slides, they
                    // stay.
                    if(_slides.Count == 1)
                    {
                        _slides[1].Delete();
                    }
                    // The placeholder is the current slide, so content goes onto it until NewPage
                    // is called.
                    _powerPointCurrentSlide = _slides.Add(1, PpSlideLayout.ppLayoutTitleOnly);
                    // Shapes[1] is the title placeholder of the title-only layout; its text gets
                    // the Index label and the title is moved to top 30.
                    _textRange = _powerPointCurrentSlide.Shapes[1].TextFrame.TextRange;
                    _powerPointCurrentSlide.Shapes[1].Top = 30;
// ReSharper disable once StringLiteralTypo
                    _powerPointCurrentSlide.Name = _initialSlideName;
                    _textRange.Text = ResourceService.GetLabelText(ETextResource.Index);
                    _textRange.Font.Name = "Verdana";
                    _textRange.Font.Size = 24;
// ReSharper disable once PossibleNullReferenceException
                    _textRange.Font.Bold = MsoTriState.msoTrue;
                }
                catch(System.Exception ex)
                {
                    Logger.Instance.LogError("PowerPoint COM interface exists but throws exceptions.");
                    Logger.Instance.LogError(ex);
                }
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="fileName"></param>
		public override void Save(string fileName)
		{
            try
            {
                // PrepareSaveLocation returns the name actually used, which is what gets saved and
                // reported; SaveCopyAs with msoTrue embeds TrueType fonts and leaves the
                // presentation open so Show can still display it.
                fileName = PrepareSaveLocation(fileName, _extension);
                _presentation.SaveCopyAs(fileName, PpSaveAsFileType.ppSaveAsPresentation, MsoTriState.msoTrue);
                WriteSaveSuccess(EExportType.PowerPoint, fileName);
            }
            catch (System.Exception ex)
            {
                WriteSaveFailure(EExportType.PowerPoint, fileName);
                Logger.Instance.Warn("Error saving export");
                Logger.Instance.Warn(ex);
            }
		}

		/// <summary>
		/// 
		/// </summary>
		public override void Show()
		{
            try
            {
                // Runs before the references are cleared below, so Show cannot be repeated, and
                // Save, SlideWidth and SlideHeight need the presentation and fail once it is
                // cleared.
                _application.Activate();
                _presentation.NewWindow();
                WriteOpenSuccess(EExportType.PowerPoint, "Direct");
            }
            catch (System.Exception ex)
            {
                WriteOpenFailure(EExportType.PowerPoint, "Direct");
                Logger.Instance.Warn("Error opening export");
                Logger.Instance.Warn(ex);
            }

            //// Always null windows handle and pointers after showing
            _application = null;
            _presentation = null;
        }

		/// <summary>
		/// 
		/// </summary>
		/// <param name="exportData"></param>
		public override bool Add(object result, IExportable exportData)
		{
			// Chooses the work by the runtime type of result. A List<List<List<IGridElement>>>
			// draws one native table per grid, with a new page before each grid except the first.
			// A List<string> pastes HTML tables. A string (a chart) only records an index entry.
			// Any other type does nothing and returns true. The index entry is recorded before
			// drawing, so it points at the slide that gets the first table. Any exception is
			// reported through WriteIndividualFailure and returns false.
			if (exportData == null) throw new System.ArgumentNullException("exportData");

            bool success = true;
		    try
		    {
                if (result is List<List<List<IGridElement>>>)
                {
                    List<List<List<IGridElement>>> grids = result as List<List<List<IGridElement>>>;
                    _indexEntries.Add(_powerPointCurrentSlide, exportData.Title + " (Table)");
                    bool first = false;  // will ensure does not add new page on first table
                    foreach (List<List<IGridElement>> grid in grids)
                    {
                        if (first)
                        {
                            NewPage();
                        }
                        AddPowerPointTables(grid);
                        first = true;
                    }
                }
                else if (result is List<string>)
		        {
                    List<string> html = result as List<string>;
                    _indexEntries.Add(_powerPointCurrentSlide, exportData.Title + " (Table)");
                    AddHtmlTables(html);
		        }
                else if(result is string)  // if a chart
                {
                    _indexEntries.Add(_powerPointCurrentSlide, exportData.Title + " (Chart)");
                }
            }
		    catch (System.Exception ex)
		    {
		        WriteIndividualFailure(EExportType.PowerPoint, "Table", exportData.ShortDisplayName, string.Empty);
				Logger.Instance.Warn("Adding PPT table failed");
				Logger.Instance.Warn(ex);
				success = false;
		    }
            return success;
		}

		/// <summary>
		/// 
		/// </summary>
		public override void NewPage()
		{
            NewPowerPointPage();
		}

		/// <summary>
		/// 
		/// </summary>
		public override bool UsesPageSize
		{
			get { return true; }
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="pageNumber"></param>
		/// <param name="maxWidth"></param>
		/// <returns></returns>
		public override Size GetPageSize(int pageNumber, string maxWidth)
		{
			// pageNumber and maxWidth are not used. Width holds the column limit and Height the
			// row limit; for example, settings of 0 columns and 40 rows give 70 by 40, or 25 by 40
			// after a failed Version probe.
			Size returnValue = new Size(ExportService.Instance.CurrentSettings.MaxPowerPointColumns,
				ExportService.Instance.CurrentSettings.MaxPowerPointRows);

            if (returnValue.Width <= 0)
            {
                returnValue.Width = _maxPageSize.Width;
            }

            if (returnValue.Height <= 0)
            {
                returnValue.Height = _maxPageSize.Height;     
            }
            
			return returnValue;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="grid"></param>
        private void AddPowerPointTables(List<List<IGridElement>> grid)
        {
            // Row count is the number of grid rows. Column count is the sum of the first row's
            // spans, for example spans 1, 2 and 1 give 4, and falls back to the configured column
            // limit when the grid or its first row is empty.
            int nRows = grid.Count;
            int nCols = ExportService.Instance.CurrentSettings.MaxPowerPointColumns;
            if ((grid.Count > 0) && (grid[0].Count > 0))
            {
                nCols = 0;
                foreach (var element in grid[0])
                {
                    nCols += element.Span;
                }
            }

            // The table fills the slide with a 10-point margin on every side.
            Shape tableShape = NewTableShape(nRows, nCols);

            int i = 1;
            foreach (var row in grid)
            {
                // Processes pending window messages once per row so the application stays
                // responsive during long COM loops.
                System.Windows.Forms.Application.DoEvents();
                int j = 1;
                foreach (var element in row)
                {
                    // Indexes are 1-based, with i as the row and j as the column; every cell gets
                    // 6 pt Arial text after GetText converts the tokens.
                    tableShape.Table.Columns[j].Cells[i].Shape.TextFrame.TextRange.Text = GetText(element.DisplayText);
                    tableShape.Table.Columns[j].Cells[i].Shape.TextFrame.TextRange.Font.Size = 6;
                    tableShape.Table.Columns[j].Cells[i].Shape.TextFrame.TextRange.Font.Name = "Arial";
                    // Elements of type "header" are underlined and centred.
                    if (element.Type == "header")
                    {
                        tableShape.Table.Columns[j].Cells[i].Shape.TextFrame.TextRange.Font.Underline = MsoTriState.msoCTrue;
                        tableShape.Table.Columns[j].Cells[i].Shape.TextFrame.HorizontalAnchor = MsoHorizontalAnchor.msoAnchorCenter;
                    }
                    if (element.Span >= 2)
                    {
                        // A span of 2 or more merges the cells from column j to column j + span -
                        // 1 and skips past them; for example, span 3 at column 2 merges columns 2
                        // to 4, and the next element goes to column 5.
                        tableShape.Table.Columns[j].Cells[i].Merge(tableShape.Table.Columns[j + element.Span - 1].Cells[i]);
                        j += element.Span - 1;
                    }
                    j += 1;
                }
                i += 1;
            }
            // Deletes the first row of the first table shape found on the current slide and
            // stretches that table to slide width, without respreading the columns.
            RemoveFirstRow(false);
            // The table reaches down to 10 points above the slide bottom and overlaps the
            // page-number box, so sending it to the back keeps the number visible.
            tableShape.ZOrder(MsoZOrderCmd.msoSendToBack);
        }

	    private static string GetText(string text)
	    {
		    // Null or empty text becomes a single line break; otherwise "newline" tokens become
		    // line breaks and then "_spacer_" becomes a space. For example, "a_spacer_bnewlinec"
		    // gives "a b", a line break, then "c".
		    text = string.IsNullOrEmpty(text) ? System.Environment.NewLine :  text.Replace(_newLine, System.Environment.NewLine);
	        text = text.Replace(_spacer, " ");
	        return text;
	    }

	    /// <summary>
		/// 
		/// </summary>
		/// <param name="html"></param>
		private void AddHtmlTables(List<string> html)
        {
            // Each HTML string goes through the clipboard and is pasted onto the current slide,
            // with a new page before every string except the first.
            bool first = false; // will ensure does not add new page on first table

            foreach (string item in html)
            {
                if (first)
                {
                    NewPage();
                }

                CopyToClipboard(item);
                _powerPointCurrentSlide.Shapes.Paste();
                RemoveFirstRow(true);
                first = true;
            }
        }

        /// <summary>
        /// Description: PowerPoint slides with more that 6 columns are not readable. This is due to the 
        /// HTML &lt;THEAD&gt; tag we have to enforce that the column titles
        /// appear on every slide. Default behavior is for us to put the titles onto 
        /// each slide and then paste that slide's table into the powerpoint. 
        /// We could make the titles &lt;TR&gt; and rows into &lt;THEAD&gt; which will 
        /// just have the titles repeat for each page. 
        /// </summary>
        private void RemoveFirstRow(bool spreadCols)
        {
            // Only the first table shape in the slide's shape order is changed, because the loop
            // breaks after it; other tables on the slide are left as they are.
            foreach (Shape shape in _powerPointCurrentSlide.Shapes)
            {
                if (shape.Type == MsoShapeType.msoTable)
                {
                    shape.Width = SlideWidth;
                    if (shape.Table != null && shape.Table.Rows.Count > 0 && shape.Table.Columns.Count > 0)
                    {
                        shape.Table.Rows[1].Delete();
                        if (spreadCols)
                        {
                            int nCols = shape.Table.Columns.Count;
                            // more the outer columns to create margins
                            int wideness = 3;
                            // The slide width is split into nCols + 2 equal units; the first
                            // column takes 3 units and each other column takes 1, which adds up to
                            // the full width. For example, 720 points and 4 columns give a unit of
                            // 180, a first column of 540 and the rest 180 each.
                            float colWidth = SlideWidth / (nCols + 2);
                            foreach (Column col in shape.Table.Columns)
                            {
                                col.Width = colWidth * wideness;
                                wideness = 1;
                            }
                        }
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public override void Finish()
        {
            // The only work done on finishing is building the index.
            GenerateIndex();
        }

		#region Index Creation

		private void GenerateIndex()
		{
            // remove the first template page
		    if ((_slides.Count > 0) && (_slides[1].Name == _initialSlideName))
		    {
		        _slides[1].Delete();
		    }

		    // Index slides are inserted at the front, starting at position 1. A title box sits at
		    // top 30, and each entry is placed 10 points below the one before.
		    if (ExportService.Instance.CurrentSettings.ExportGenerateIndex)
		    {
		        int pageIndex = 1;
                int buffer = 30;
		        int calculatedTop = buffer;
// ReSharper disable once PossibleNullReferenceException
		        _powerPointIndexSlide = _slides.Add(pageIndex, PpSlideLayout.ppLayoutBlank);

		        _powerPointIndexSlide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal,
		                                                20, calculatedTop, SlideWidth - 40, 30);
		        TextRange textRange = _powerPointIndexSlide.Shapes[1].TextFrame.TextRange;
		        textRange.Text = ResourceService.GetLabelText(ETextResource.Index);
		        textRange.Font.Name = "Verdana";
		        textRange.Font.Size = 24;
// ReSharper disable once PossibleNullReferenceException
		        textRange.Font.Bold = MsoTriState.msoTrue;
		        calculatedTop = (int) _powerPointIndexSlide.Shapes[1].Top +
		                        (int) _powerPointIndexSlide.Shapes[1].Height + 10;

		        foreach (Slide slide in _indexEntries.Keys)
		        {
                    Shape textBox = AddIndexItem(calculatedTop, slide);
		            // An entry whose bottom is lower than 20 points above the slide bottom is
		            // deleted and re-added at the top of a new index slide inserted right after
		            // the current one, so index slides stay ahead of the content; an entry already
		            // at the top of a page is never moved.
		            if (
		                ((calculatedTop != buffer) && ((int) textBox.Top + (int) textBox.Height > SlideHeight - 20))
		                )
		            {
		                // too low on page so need to remove I and add new page 
		                textBox.Delete();
		                pageIndex++;
		                calculatedTop = buffer;
		                _powerPointIndexSlide = _slides.Add(pageIndex, PpSlideLayout.ppLayoutBlank);
		                textBox = AddIndexItem(calculatedTop, slide);
		            }
		            calculatedTop = (int) textBox.Top + (int) textBox.Height + 10;
		        }
		    }
		}

		private Shape AddIndexItem(int calculatedTop, Slide slide)
		{
			// Each entry box is 20 points in from both sides, 12 pt, shrinks to fit its text, and
			// gets its height set to the text height plus 12.
			Shape textBox = _powerPointIndexSlide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal,
				20, calculatedTop, SlideWidth - 40, 30);
			TextFrame tf = textBox.TextFrame;
			TextRange tr = tf.TextRange;
			tf.AutoSize = PpAutoSize.ppAutoSizeShapeToFitText;
			tr.Font.Size = 12;
			tr.Text = _indexEntries[slide];
			textBox.Height = tr.BoundHeight + 12;
// ReSharper disable once PossibleNullReferenceException
			tr.ActionSettings[PpMouseActivation.ppMouseClick].Action = PpActionType.ppActionHyperlink;
// ReSharper disable once PossibleNullReferenceException
			tr.ActionSettings[PpMouseActivation.ppMouseClick].Hyperlink.SubAddress = slide.SlideID + ",,";
			return textBox;
		}
		#endregion

		#region Index Export Support
		/// <summary>
		/// Used with pagestack to jump back to page
		/// </summary>
		/// <returns></returns>
		internal Slide CurrentPowerPointPage()
		{
			return _powerPointCurrentSlide;
		}

		/// <summary>
		/// Used with page stack to generate index
		/// </summary>
		internal Slide NewPowerPointPage()
		{
			// Does nothing but return the current slide (null if none) when Initialize failed to
			// set up the slides collection.
			if (_slides != null)
			{
				if (_powerPointCurrentSlide == null)
				{
					// With no current slide, a mixed-layout slide is inserted at index Count
					// rather than Count + 1.
					_powerPointCurrentSlide = _slides.Add(_slides.Count, PpSlideLayout.ppLayoutMixed);
				}
			    else
			    {
                    // ReSharper disable EmptyGeneralCatchClause
			        try
			        {
                        // A failed add is swallowed; the previous slide stays current, and
                        // AddPageNumber below still puts a number on it.
                        _powerPointCurrentSlide = _slides.Add(_slides.Count + 1, PpSlideLayout.ppLayoutBlank);
			        }
			        catch
			        {
			        }
                    // ReSharper restore EmptyGeneralCatchClause
			    }
			    AddPageNumber();
			}

			return _powerPointCurrentSlide;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="rowCount"></param>
		/// <param name="colCount"></param>
		/// <returns></returns>
		private Shape NewTableShape(int rowCount, int colCount)
		{
			return _powerPointCurrentSlide.Shapes.AddTable(rowCount, colCount, 10, 10, SlideWidth - 20, SlideHeight - 20);
		}

		/// <summary>
		/// 
		/// </summary>
		private void AddPageNumber()
		{
			// The counter increases even when there is no slide to number. The number goes in a
			// full-width, right-aligned box 30 points above the slide bottom.
			_pageNum++;
			if (_powerPointCurrentSlide != null)
			{
				Shape textbox = _powerPointCurrentSlide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal,
					0, SlideHeight - 30, SlideWidth, 20);
				textbox.TextFrame.TextRange.ParagraphFormat.Alignment = PpParagraphAlignment.ppAlignRight;
			    textbox.TextFrame.TextRange.Text = _pageNum.ToString(CultureInfo.CurrentCulture);
			}
		}

		#endregion

		/// <summary>
		/// 
		/// </summary>
		private float SlideWidth
		{
			// Read from the slide master on every access, so it throws after Show or Dispose has
			// cleared _presentation.
			get { return _presentation.SlideMaster.Width; }
		}

		/// <summary>
		/// 
		/// </summary>
		private float SlideHeight
		{
			get { return _presentation.SlideMaster.Height; }
		}

		#region IDisposable Members

		private bool _disposed = false;

		protected override void Dispose(bool disposing)
		{
			// Only drops the COM references and clears _exportList; the _disposed flag makes
			// repeat calls skip that work, but the base Dispose still runs every time.
			if (!_disposed)
			{
				_disposed = true;
				if (disposing)
				{
					_application = null;
					_presentations = null;
					_presentation = null;
					_slides = null;
					_powerPointCurrentSlide = null;
					_textRange = null;
					_exportList.Clear();
				}
			}
			base.Dispose(disposing);
		}

		#endregion
	}
}
