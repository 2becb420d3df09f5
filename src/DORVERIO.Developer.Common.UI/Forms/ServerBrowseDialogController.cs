/*
 * A handler loads domains and servers into a view through its write-only collection properties.
 * The view in turn exposes a DomainName that the handler can read.
 */
using System;
using System.Collections.Generic;
using DORVERIO.Developer.Common.UI.Interfaces;

namespace DORVERIO.Developer.Common.UI.Forms
{
	public interface IServerBrowseDialogHandler: IDisposable
	{
		bool LoadDomains(IServerBrowseDialogView view);
		bool LoadServers(IServerBrowseDialogView view);
	}

	public interface IServerBrowseDialogView
	{
		ICollection<string> Domains { set; }
		ICollection<string> Servers { set; }
		string DomainName { get; }
	}
}
