/*
 * Forwards each of the six navigation buttons' clicks, wired in InitializeComponent, to the
 * matching Move method of the handler given at construction; the control keeps no position of its
 * own, so the handler decides where each move lands.
 */
using System;
using System.Windows.Forms;

namespace DORVERIO.Developer.Processor.UI.Controls
{
    /// <summary>
    /// The bar above a job's results that moves through them: first job, first result, previous, next, last result, last job.
    /// </summary>
    public partial class JobNavigator : DevExpress.XtraEditors.XtraUserControl
    {
        private readonly IJobNavigatorHandler _handler;

        public JobNavigator(IJobNavigatorHandler handler)
        {
            // The check comes before InitializeComponent, so a missing handler fails at
            // construction rather than on the first button click.
            if (handler == null) throw new ArgumentNullException(nameof(handler));

            InitializeComponent();
            _handler = handler;
            // Docks to the top of whichever container it is added to, so the parent need not
            // position it.
            Dock = DockStyle.Top;
        }

        private void simpleButtonFirstJob_Click(object sender, EventArgs e)
        {
            _handler.MoveFirstJob();
        }

        private void simpleButtonFirstResult_Click(object sender, EventArgs e)
        {
            _handler.MoveFirstResult();
        }

        private void simpleButtonPrevious_Click(object sender, EventArgs e)
        {
            _handler.MovePrevious();
        }

        private void simpleButtonNext_Click(object sender, EventArgs e)
        {
            _handler.MoveNext();
        }

        private void simpleButtonLastResult_Click(object sender, EventArgs e)
        {
            _handler.MoveLastResult();
        }

        private void simpleButtonLastJob_Click(object sender, EventArgs e)
        {
            _handler.MoveLastJob();
        }
    }
}
