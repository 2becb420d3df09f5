using System;
using System.Drawing;
using System.Windows.Forms;

namespace DORVERIO.Developer.Common
{
    /// <summary>
    /// Serves the program's texts, images and icons.
    /// </summary>
    public interface IResourceManager
    {
        Image GetImage(Enum resource);
        Image GetImage(string name);
        Icon GetIcon(Enum resource);
        Icon GetIcon(string name);
        string GetString(EResourceType resourceType, string name, params object[] args);
        string GetString(EResourceType resourceType, Enum resource, params object[] args);
        IResourceHelper ResourceHelper { get; }
    }

    public interface IResourceHelper
    {
        void SetLabels(Control.ControlCollection controls);
    }

    /// <summary>
    /// Kinds of text resources; the callers ask under several names for what the resource managers serve under six.
    /// </summary>
    public enum EResourceType
    {
        MenuText, MessageText, LabelText, ErrorText, Progress, Command,
        Menu = MenuText, Menus = MenuText, MenuItem = MenuText, UI = MenuText, Button = MenuText,
        Message = MessageText, IText = MessageText, String = MessageText, Text = MessageText, Common = MessageText,
        Label = LabelText, ApplicationText = LabelText, Error = ErrorText, Xml = Command
    }

    /// <summary>
    /// The document tabs, which keep the texts of the open documents.
    /// </summary>
    public interface IDocumentTabView
    {
        void ClearTexts();
        string GetText(string path);
        void StoreText(string key, string value);
        void StoreTexts();
    }
}
