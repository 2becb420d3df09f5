namespace DORVERIO.Developer.Common
{
    /// <summary>
    /// File types; the spellings that differ only by case stand for the same type.
    /// </summary>
    public enum FileType
    {
        None, AllFiles, Any, Unknown, Css, Csv, Dat, Htm, Html, Ini, Job, Log, Project, Resx, Txt, Var, Xml, Xsl, Xslt, Nvt,
        ALL, DOM, Exe, Sql, TemplateFile, Text, TextFile, Undoable, VALLENODataset, Variable,
        CSS = Css, JOB = Job, VAR = Var, XML = Xml, LogP4 = Log
    }

    /// <summary>
    /// Identifies a file type manager of the application; Save Log asks for Logs and the save dialog tests for Log.
    /// </summary>
    public enum EFileTypeManager
    {
        Application, Title, New, Project, Result, Log, DataFile, DataFiles, DeveloperTemplate, ToolboxTemplate, SptScript, SptZipTemplate, ALL,
        Logs = Log
    }
}
