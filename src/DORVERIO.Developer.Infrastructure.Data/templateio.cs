/*
 * Reads and writes Template objects as XML files through XmlSerializer. Both methods report
 * success as a bool and log exceptions instead of throwing them; loading leaves template null on
 * failure, and saving first checks through DiskHelper that the target directory can be written.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Infrastructure.Data.Disk;
using DORVERIO.Developer.Infrastructure.Data.Exports;
using DORVERIO.Developer.Infrastructure.Common.Logging;

namespace DORVERIO.Developer.Infrastructure.Data
{
    public static class TemplateIO
    {
        public static bool GetTemplateFromPath(string fileName, out Template template)
        {
            bool result = false;
            template = null;
            try
            {
                //open file
                using (var t = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    //deserialize into new object
                    var x = new XmlSerializer(typeof(Template));
                    // result is true whenever Deserialize returns without throwing; the "as" cast
                    // gives null rather than an exception if the object is not a Template.
                    template = (x.Deserialize(t) as Template);
                    result = true;
                }
            }
            catch (FileNotFoundException fe)
            {
                // A missing file is reported on the on-screen log with its name, while any other
                // failure goes only to the debug log.
                ScreenLogger.Instance.Write("File Not Found: " + fileName);
                Logger.Instance.Debug(fe);
            }
            catch (Exception ex)
            {
                Logger.Instance.Debug("ERROR deserializing: " + fileName);
                Logger.Instance.Debug(ex);
            }
            return result;
        }

        private static bool ValidateFileLocation(string fileLocation)
        {
            bool result = false;
            if (!String.IsNullOrEmpty(fileLocation))
            {
                result = DiskHelper.CanWrite(fileLocation);
            }
            return result;
        }

        public static bool SaveTemplateToFile(string destinationPath, Template template)
        {
            bool result = false;
            // A bare file name such as "a.xml" gives an empty directory, which
            // ValidateFileLocation rejects, so nothing is written and false is returned.
            string directory = Path.GetDirectoryName(destinationPath);
            if (ValidateFileLocation(directory))
            {
                try
                {
                    // FileMode.Create overwrites any existing file at the destination.
                    using (var t = new FileStream(destinationPath, FileMode.Create))
                    {
                        var x = new XmlSerializer(typeof(Template));
                        x.Serialize(t, template);
                        result = true;
                    }
                }
                catch (Exception e)
                {
                    Logger.Instance.Debug("ERROR Serializing: " + destinationPath);
                    Logger.Instance.Debug(e);
                }
            }

            return result;
        }
    }
}
