/*
 * Holds nine integer codes on a COM-visible object and fills them from an XML string.
 * TryLoadSettings parses the text into a new document, finds one settings element, then looks up
 * nine child elements by keys from StringTable and parses each child's inner text with
 * CharParser.ParseOrMinusOne. The first six parsed values go to separate ValueAssigner helpers
 * along with this instance, while the last three are written straight into their fields. A load
 * touches only codes whose element is present, so missing elements keep whatever value the
 * instance already held. Exceptions raised while loading are caught and reported through the
 * boolean result and the error string.
 */
#pragma warning disable
using System.Collections.Generic;
/// <summary>
/// The fixed Guid and ProgId are how COM clients find this class, so changing either breaks
/// existing registrations.
/// </summary>
[System.Runtime.InteropServices.ProgId("Bratelor.DashboardInfo")]
[System.Runtime.InteropServices.Guid("B2A74779-F74C-4355-81F6-5E914BCE446D")]
[System.Runtime.InteropServices.ComVisible(true)]
internal class DashboardInfo : ILicenseSettings
{
    /// <summary>
    /// Each code property is a plain wrapper over its backing field with no range check, so any
    /// int, including the -1 default, can be read or set.
    /// </summary>
    public  int FirstCode
        {
            get
            {
                
                return firstCode;
            }
            set{
                 firstCode = value; 
            }
        }
        public  int SecondCode
        {
            get
            {
                
                return secondCode;
            }
            set{
                 secondCode = value; 
            }
        }
        public  int ThirdCode
        {
            get
            {
                
                return thirdCode;
            }
            set{
                 thirdCode = value; 
            }
        }
        public  int FourthCode
        {
            get
            {
                
                return fourthCode;
            }
            set{
                 fourthCode = value; 
            }
        }
        public  int FifthCode
        {
            get
            {
                
                return fifthCode;
            }
            set{
                 fifthCode = value; 
            }
        }
        public  int SixthCode
        {
            get
            {
                
                return sixthCode;
            }
            set{
                 sixthCode = value; 
            }
        }
        public  int SeventhCode
        {
            get
            {
                
                return seventhCode;
            }
            set{
                 seventhCode = value; 
            }
        }
        public  int EighthCode
        {
            get
            {
                
                return eighthCode;
            }
            set{
                 eighthCode = value; 
            }
        }
        public  int NinthCode
        {
            get
            {
                
                return ninthCode;
            }
            set{
                 ninthCode = value; 
            }
        }
        
        /// <summary>
        /// Returns false for null input or a caught exception and true otherwise, including when
        /// the settings element is missing and nothing is read.
        /// </summary>
        public  bool TryLoadSettings(string xml, ref string error)
        {
            System.Xml.XmlNode settingsNode = null;
            bool found = false;
            System.Xml.XmlNode node = null;
            bool hasNode = false;
            bool result = true;
            // The error is cleared first so that a true result, or the early return for null
            // input, never leaves an earlier message in place.
            error = string.Empty;
            try
            {
                if (xml == null)
                {
                    result = false;
                    
                    return result;
                }
                var document = XmlDocumentFactory.Create();
                // The resolver is set before LoadXml so that it is in force while the text is
                // parsed.
                XmlLoader.SetResolver(document,null);
                DocumentLoader.LoadXml(document,xml);
                // Every later lookup is made relative to this element, so children placed
                // elsewhere in the document are ignored.
                settingsNode = XmlChildSelector.SelectSingleNode(document, StringTable.ouz(24009));
                found = settingsNode != null;
                if (found)
                {
                    // The single node variable is reused for each lookup and re-checked against
                    // null each time, so one missing child skips only its own code.
                    node = XmlChildSelector.SelectSingleNode(settingsNode, StringTable.ouz(23964));
                    hasNode = node != null;
                    if (hasNode)
                    {
                        // The parsed value is passed to the helper together with this instance
                        // rather than assigned here.
                        ValueAssignerOne.SetFirstCode(this,CharParser.ParseOrMinusOne(XmlNodeTextReader.GetInnerText(node)));
                    }
                    node = XmlChildSelector.SelectSingleNode(settingsNode, StringTable.ouz(23976));
                    if (node != null)
                    {
                        ValueAssignerTwo.SetSecondCode(this,CharParser.ParseOrMinusOne(XmlNodeTextReader.GetInnerText(node)));
                    }
                    node = XmlChildSelector.SelectSingleNode(settingsNode, StringTable.ouz(23993));
                    if (node != null)
                    {
                        ValueAssignerThree.SetThirdCode(this,CharParser.ParseOrMinusOne(XmlNodeTextReader.GetInnerText(node)));
                    }
                    node = XmlChildSelector.SelectSingleNode(settingsNode, StringTable.ouz(23637));
                    if (node != null)
                    {
                        ValueAssignerFour.SetFourthCode(this,CharParser.ParseOrMinusOne(XmlNodeTextReader.GetInnerText(node)));
                    }
                    node = XmlChildSelector.SelectSingleNode(settingsNode, StringTable.ouz(23755));
                    if (node != null)
                    {
                        ValueAssignerFive.SetFifthCode(this,CharParser.ParseOrMinusOne(XmlNodeTextReader.GetInnerText(node)));
                    }
                    node = XmlChildSelector.SelectSingleNode(settingsNode, StringTable.ouz(20572));
                    if (node != null)
                    {
                        ValueAssignerSix.SetSixthCode(this,CharParser.ParseOrMinusOne(XmlNodeTextReader.GetInnerText(node)));
                    }
                    node = XmlChildSelector.SelectSingleNode(settingsNode, StringTable.ouz(20504));
                    if (node != null)
                    {
                        // From the seventh code on, values are stored in the fields directly,
                        // bypassing the property setters and helpers.
                        seventhCode = CharParser.ParseOrMinusOne(XmlNodeTextReader.GetInnerText(node));
                    }
                    node = XmlChildSelector.SelectSingleNode(settingsNode, StringTable.ouz(20525));
                    if (node != null)
                    {
                        eighthCode = CharParser.ParseOrMinusOne(XmlNodeTextReader.GetInnerText(node));
                    }
                    node = XmlChildSelector.SelectSingleNode(settingsNode, StringTable.ouz(20543));
                    if (node != null)
                    {
                        ninthCode = CharParser.ParseOrMinusOne(XmlNodeTextReader.GetInnerText(node));
                    }
                }
            }
            catch(System.Exception ex)
            	{
            	result = false;
            	// The message combines a format from ReporterContext, the exception's text and the
            	// full input xml.
            	error = ErrorMessageFormatter.Format(ReporterContext.GetSettingsLoadErrorFormat(), ExceptionMessageFormatter.GetMessage(ex), xml);
            } 

            
            
            return result;
        }

        
        /// <summary>
        /// Every code starts at -1, and stays -1 after a load if its element is never found.
        /// </summary>
        private  int firstCode = -1;

        private  int secondCode = -1;

        private  int thirdCode = -1;

        private  int fourthCode = -1;

        private  int fifthCode = -1;

        private  int sixthCode = -1;

        private  int seventhCode = -1;

        private  int eighthCode = -1;

        private  int ninthCode = -1;

        /// <summary>
        /// A new list comes from the factory for each instance when it is constructed.
        /// </summary>
        private  List<DatabaseProfile> databaseProfiles = ItemListFactory.CreateDatabaseProfileList();
}
