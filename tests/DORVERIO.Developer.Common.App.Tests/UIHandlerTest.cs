/*
 * Tests text-document key handling and file and path name checks. DocumentViewHandlerTest runs
 * TextEditorTest on a separate single-threaded-apartment thread and waits on a ManualResetEvent.
 * It then rethrows any exception the worker stored, so assertion failures on the worker still fail
 * the test. TextEditorTest builds a TextDocumentView with a TextDocumentViewHandler and checks how
 * Ctrl+Z, other keys and SetUndoState change CountUndoActions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using System.Windows.Forms;
using DevExpress.XtraBars;
using System.Threading;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Common.App;
using DORVERIO.Developer.Common.UI;
using DORVERIO.Developer.Common.UI.Controls;
using DORVERIO.Developer.Processor.App;
using DORVERIO.Developer.Infrastructure.Explorer;


namespace DORVERIO.Developer.Common.App.Tests {
	[TestClass]
	public class UIHandlerTest {
		/// <summary>
		/// Builds a new list on each read, holding only the processor application's App instance.
		/// </summary>
		private List<IDeveloperApplication> DefaultApplications {
			get {
				return new List<IDeveloperApplication>(new IDeveloperApplication[] {
					DORVERIO.Developer.Processor.App.DORVERIOProcessorApplication.App,
				});
			}
        }

        /// <summary>
        /// Created unsignaled for each run; the worker sets it after both success and a caught
        /// exception, so the waiting test resumes either way.
        /// </summary>
        private ManualResetEvent _accessControl;
        /// <summary>
        /// Written by the worker thread and read by the test thread only after the event has been
        /// set.
        /// </summary>
        private Exception _testException;

        /// <summary>
        /// Passed as the document argument to DocumentViewInit; nothing in this class assigns it.
        /// </summary>
        private Document _doc;

        [TestMethod]
        public void DocumentViewHandlerTest() {
            _accessControl = new ManualResetEvent(false);
            Thread thread = new Thread(new ThreadStart(TextEditorTest));
            // The apartment must be set before Start, because WinForms objects such as the context
            // menu and view expect a single-threaded apartment.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            _accessControl.WaitOne();

            if (_testException != null) {
                throw _testException;
            }
        }

        void TextEditorTest() {
            try {
                var docInit = new DocumentViewInit(null, null, new ContextMenu(), new Font("Arial", 10f), true, true, _doc);

                var textHandler = new DORVERIO.Developer.Common.App.UIHandlers.TextDocumentViewHandler();
                docInit.DocumentViewHandler = textHandler;

                var document = new TextDocumentView(docInit, FileType.TextFile);

                //Test CTRL+Z ProcessDialogKey
                Assert.IsFalse(textHandler.ProcessDialogKey(document, Keys.Z));
                // Ctrl+Z is reported as handled, while plain Z is not.
                Assert.IsTrue(textHandler.ProcessDialogKey(document, Keys.Z | Keys.Control));
                document.CountUndoActions += 1;
                Assert.IsTrue(document.CountUndoActions >= 1);

                //Test non-CTRL+Z
                Assert.IsFalse(textHandler.ProcessDialogKey(document, Keys.Up));
                // A key other than Ctrl+Z returns false and also resets the counter raised above,
                // e.g. from 1 back to 0.
                Assert.AreEqual<int>(document.CountUndoActions, 0);

                //Test SetUndoState
                document.CountUndoActions += 1;
                Assert.IsTrue(document.CountUndoActions >= 1);
                // SetUndoState on its own clears the counter, taking it from 1 to 0.
                textHandler.SetUndoState(document);
                Assert.AreEqual<int>(document.CountUndoActions, 0);
            } catch (Exception ex) {
                // Stored rather than rethrown here, because an exception on this thread would not
                // reach the test runner.
                _testException = ex;
            }

            _accessControl.Set();
        }

        [TestMethod]
        public void PortalHelperTest() {
            // A name with an extension and a plain relative path pass; a backslash with a
            // wildcard, or a newline with angle brackets, fails.
            Assert.IsTrue(DORVERIO.Developer.Common.App.UIHandlers.PortalHelper.IsValidFileName("qwerty.uio"));
            Assert.IsTrue(DORVERIO.Developer.Common.App.UIHandlers.PortalHelper.IsValidPath("qwerty"));
            Assert.IsFalse(DORVERIO.Developer.Common.App.UIHandlers.PortalHelper.IsValidFileName("\\*"));
            Assert.IsFalse(DORVERIO.Developer.Common.App.UIHandlers.PortalHelper.IsValidPath("\n<>"));
        }
	}
}
