/*
 * Fills a server-browse dialog view with domain names, and then with the servers of the chosen
 * domain. Both lists come from a DatabaseManager built around StateManager.Instance in the
 * constructor. Each load shows any failure in a message box and returns false. The handler owns
 * that manager and releases it in Dispose, after which the load methods must not be called.
 */
using System;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using System.Collections.Generic;

using DORVERIO.Developer.Common.UI.Forms;
using DORVERIO.Developer.Infrastructure.Explorer;

namespace DORVERIO.Developer.Common.App.UIHandlers
{
    public class ServerBrowseDialogHandler : IServerBrowseDialogHandler
    {
        private DatabaseManager _databaseManager;
        private bool disposed_;

        public ServerBrowseDialogHandler()
            : base()
        {
            _databaseManager = new DatabaseManager(DORVERIO.Developer.Common.App.Services.StateManager.Instance);
        }

        /// <summary>
        /// A null domain list and an empty one are treated alike: both show an error, return false
        /// and leave view.Domains unchanged.
        /// </summary>
        public bool LoadDomains(IServerBrowseDialogView view)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }

            ICollection<string> domainCollection = _databaseManager.GetDomains();

            if (domainCollection != null && domainCollection.Count > 0)
            {
                view.Domains = domainCollection;
                return true;
            }

            XtraMessageBox.Show("Error loading domain names", "",
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Error);
            return false;
        }

        /// <summary>
        /// Reads view.DomainName, so a domain must already be set on the view. A null or empty name
        /// gives a warning before any lookup is made.
        /// </summary>
        public bool LoadServers(IServerBrowseDialogView view)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }

            if (string.IsNullOrEmpty(view.DomainName))
            {
                XtraMessageBox.Show("Domain not specified.", "",
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Warning);
                return false;
            }

            ICollection<string> serverCollection = _databaseManager.GetServers(view.DomainName);

            // A null result counts as a lookup error, while an empty collection means the domain
            // was read but held no servers, so each case gets its own message.
            if (serverCollection != null)
            {
                if (serverCollection.Count > 0)
                {
                    view.Servers = serverCollection;
                    return true;
                }

                XtraMessageBox.Show("No servers found.", "", MessageBoxButtons.OK,
                                                MessageBoxIcon.Warning);
                return false;
            }

            XtraMessageBox.Show("Error loading server names.", "",
                                            MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        /// <summary>
        /// disposed_ is set before anything is released, so a second call does nothing. When called
        /// from the finalizer, disposing is false and the managed DatabaseManager is left alone.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!disposed_)
            {
                disposed_ = true;
                if(disposing)
                {
                    if(_databaseManager != null)
                    {
                        _databaseManager.Dispose();
                        _databaseManager = null;
                    }
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~ServerBrowseDialogHandler()
        {
            Dispose(false);
        }
    }
}
