/*
 * Wraps one XML document from the engine. The constructor loads it into an XMLIOClass, and
 * CountTables asks that object how many tables it holds. GetCalculatedContent takes the DOM of one
 * table and has a DiCalcObjClass produce its calculated XML.
 */
using System;
using System.Runtime.InteropServices;
using DIXMLIOLib;
using DICALCLib;

namespace DORVERIO.Developer.Infrastructure.Diamond
{
    public class DiamondInterop
    {
        private XMLIOClass _xmlio;

        private DiamondInterop()
        {
        }

        public DiamondInterop(string xml)
        {
            _xmlio = new XMLIOClass();
            _xmlio.LoadXMLData(xml);
        }

        public int CountTables()
        {
            object no = 0;
            object l = new object();

            _xmlio.CountTables(ref no, ref l);

            return (int)no;
        }

        public string GetCalculatedContent(int tableNumber)
        {
            object xmlDoc = null;
            object strXML = null;

            _xmlio.GetTableDomDoc(tableNumber, ref xmlDoc);

            strXML = new Object();
            DiCalcObjClass diCalcObjClass = new DiCalcObjClass();

            try
            {
                diCalcObjClass.GetCalcTable(ref xmlDoc, ref strXML);
            }
            catch (COMException)
            {
            }

            // If GetCalcTable throws a COMException, strXML is still the plain object set above,
            // so this returns null.
            return strXML as string;
        }
    }
}
