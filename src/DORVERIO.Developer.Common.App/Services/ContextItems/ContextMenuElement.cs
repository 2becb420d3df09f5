/*
 * Base for context-menu entries: a WinForms MenuItem that holds a command handler and calls its
 * Execute on click. Subclasses pass a name, an optional caption and a handler. A null caption
 * makes the caption come from the menu-item resources, keyed by the name.
 */
using System;
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.ContextItems
{
    public class ContextMenuElement : System.Windows.Forms.MenuItem
    {
        private readonly ICommandHandler _commandHandler;

        public ContextMenuElement(string name, string text, ICommandHandler commandHandler)
        {
            Name = name;
            if (text == null) Text = ResourceService.Manager.GetString(EResourceType.MenuItem, name);
            else Text = text;
            _commandHandler = commandHandler;
            // With no handler there is no Click subscription, so clicking the item does nothing.
            if (_commandHandler != null) Click += ContextMenuElementClick;
        }

        public ICommandHandler CommandHandler
        {
            get { return _commandHandler; }
        }

        void ContextMenuElementClick(object sender, EventArgs e)
        {
            _commandHandler.Execute();
        }
    }
}
